/*
 * For 4 coins, fills the first empty slot of puzzle 25 with the letter from the matching ltr_check
 * object, locks that slot and saves the new balance.
 */
using UnityEngine;

public class bgt25_hint_add : MonoBehaviour
{
  public Texture clicked;
  public Texture unclicked;

  public GameObject[] ltr = new GameObject[3];
  public GameObject[] ltr_check = new GameObject[3];

  /// <summary>
  /// For each slot index, the name of the object whose letter was revealed there.
  /// </summary>
  public static string[] hint = new string[3];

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

    if(bgt25.num_coin >= 4)
    {
      for(int i=0;i<=ltr.Length-1;i++)
      {
        // Setting i to the last index ends the loop, so one press fills only one slot. Disabling
        // the collider keeps bgt25's reset from clearing it.
        if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
        {
          ltr[i].renderer.material = ltr_check[i].renderer.material;
          ltr[i].collider.enabled = false;

          ltr_check[i].transform.position = new Vector3(100,100,0);

          hint[i] = ltr_check[i].gameObject.name;

          i = ltr.Length-1;

          dbAccess db = GetComponent<dbAccess>();
					// The balance drops by 4 in memory and is written straight to the profile.
					bgt25.num_coin = bgt25.num_coin - 4;
          db.OpenDB("bugtong.db");
          db.BasicQuery("update player_profile set profile_remain_points = "+bgt25.num_coin+" where profile_id = "+bgt25.profile_id+"");
          db.CloseDB();
        }
      }

      // Increments on every press while the balance is 4 or more.
      bgt25_ltr_click.counter++;
    }
  }
}
