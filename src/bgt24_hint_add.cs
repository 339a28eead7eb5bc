/*
 * For 4 coins, puts the correct letter into the first empty slot of puzzle 24, locks that slot and
 * records which object supplied it in the static hint array.
 */
using UnityEngine;

public class bgt24_hint_add : MonoBehaviour
{
  public Texture clicked;
  public Texture unclicked;

  public GameObject[] ltr = new GameObject[3];
  public GameObject[] ltr_check = new GameObject[3];

  /// <summary>
  /// Holds the name of the revealing object, stored at the index of the slot it filled.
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

    if(bgt24.num_coin >= 4)
    {
      for(int i=0;i<=ltr.Length-1;i++)
      {
        // Only the first empty slot is filled, because setting i to the last index ends the loop.
        // With its collider disabled, bgt24_ltr_retrieve cannot empty the slot and bgt24's reset
        // skips it.
        if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
        {
          ltr[i].renderer.material = ltr_check[i].renderer.material;
          ltr[i].collider.enabled = false;

          ltr_check[i].transform.position = new Vector3(100,100,0);

          hint[i] = ltr_check[i].gameObject.name;

          i = ltr.Length-1;

          dbAccess db = GetComponent<dbAccess>();
					// The 4-coin cost is written to the profile right away.
					bgt24.num_coin = bgt24.num_coin - 4;
          db.OpenDB("bugtong.db");
          db.BasicQuery("update player_profile set profile_remain_points = "+bgt24.num_coin+" where profile_id = "+bgt24.profile_id+"");
          db.CloseDB();
        }
      }

      // Rises on every press made with at least 4 coins.
      bgt24_ltr_click.counter++;
    }
  }
}
