/*
 * Reveals one letter for the nine-box answer, at a cost of 4 coins per press. It finds the first
 * box still holding the empty material and copies into it the material of the correct letter at
 * the same index in ltr_check. It then locks the box, moves that choice off-screen, records its
 * name in hint, and saves the lowered balance.
 */
using UnityEngine;

public class bgt2_6_hint_add : MonoBehaviour
{
    public Texture clicked, unclicked;
    public GameObject[] ltr = new GameObject[9];
    public GameObject[] ltr_check = new GameObject[9];
    public static string[] hint = new string[9];

    void Start()
    {

    }

    void Update()
    {
  
    }

    void OnMouseDown()
    {
        renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        renderer.material.mainTexture = unclicked;
        // With fewer than 4 coins, the button only swaps its texture.
        if (bgt2_6.num_coin >= 4)
        {
            for (int ltr_box = 0; ltr_box <= ltr.Length - 1; ltr_box++)
            {
                if (ltr[ltr_box].renderer.material.name.Substring(0, 9) == "empty_box")
                {
                    ltr[ltr_box].renderer.material = ltr_check[ltr_box].renderer.material;
                    // Turning off the box's collider keeps a revealed letter from being cleared by
                    // a tap.
                    ltr[ltr_box].collider.enabled = false;
                    // The choice is moved to (100, 100, 0), off-screen, rather than disabled, so
                    // its renderer and collider flags stay as they were.
                    ltr_check[ltr_box].transform.position = new Vector3(100, 100, 0);
                    hint[ltr_box] = ltr_check[ltr_box].gameObject.name;
                    // Setting ltr_box to the last index makes this the final pass, so one letter
                    // is revealed per press.
                    ltr_box = ltr.Length - 1;

                    dbAccess DB = GetComponent<dbAccess>();
                    bgt2_6.num_coin -= 4;
                    DB.OpenDB("bugtong.db");
                    DB.BasicQuery("update player_profile set profile_remain_points = " + bgt2_6.num_coin + " where profile_id = " + bgt2_6.profile_id + "");
                    DB.CloseDB();
                }
            }
            // The counter rises on every paid press, including one where no box was empty.
            bgt2_6_ltr_click.counter++;
        }
    }
}
