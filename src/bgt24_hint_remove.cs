/*
 * For 4 coins, hides and disables the first still-visible object in ltr_uncheck, taking one choice
 * out of play.
 */
using UnityEngine;

public class bgt24_hint_remove : MonoBehaviour
{
  public Texture clicked;
  public Texture unclicked;

  public GameObject[] ltr_uncheck = new GameObject[3];

  // Use this for initialization
  void Start ()
  {

  }

  // Update is called once per frame
  void Update ()
  {

  }

  void OnMouseDown()
  {
    gameObject.renderer.material.mainTexture = clicked;
  }

  void OnMouseUp()
  {
    gameObject.renderer.material.mainTexture = unclicked;

    // Nothing is charged when the balance is below 4 or when every object is already hidden.
    // Setting i to the last index stops after one removal.
    if(bgt24.num_coin >= 4)
    {
      for(int i=0;i<=ltr_uncheck.Length-1;i++)
      {
        if(ltr_uncheck[i].renderer.enabled)
        {
          ltr_uncheck[i].renderer.enabled = false;
          ltr_uncheck[i].collider.enabled = false;

          i = ltr_uncheck.Length-1;

          dbAccess db = GetComponent<dbAccess>();
					bgt24.num_coin = bgt24.num_coin - 4;
          db.OpenDB("bugtong.db");
          db.BasicQuery("update player_profile set profile_remain_points = "+bgt24.num_coin+" where profile_id = "+bgt24.profile_id+"");
          db.CloseDB();
        }
      }
    }
  }
}
