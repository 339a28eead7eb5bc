/*
 * A hint button that needs at least 4 coins on release. It copies the ltr_check letter into the
 * first empty slot, locks that slot and moves the source tile away. It also records the tile name
 * in hint and takes 4 coins, both in memory and in the profile row.
 */
using UnityEngine;


public class bgt1_hint_add : MonoBehaviour
{
    public Texture clicked, unclicked;
    public GameObject[] ltr = new GameObject[4];
    public GameObject[] ltr_check = new GameObject[4];
    /// <summary>
    /// Holds the names of hint-placed letter objects, indexed like ltr.
    /// </summary>
    public static string[] hint = new string[4];
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;

    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;

        if(bgt1.num_coin >= 4)
        {
            for (int i = 0; i <= ltr.Length -1; i++)
            {
                if(ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
                {
                    ltr[i].renderer.material = ltr_check[i].renderer.material;
                    // A disabled collider marks the slot as hint-filled: bgt1_ltr_retrieve can't
                    // click it and bgt1's wrong-answer reset leaves it alone.
                    ltr[i].collider.enabled = false;
                    ltr_check[i].transform.position = new Vector3(100f, 100f, 0f);

                    hint[i] = ltr_check[i].gameObject.name;

                    // Setting i to the last index ends the loop after this pass, so each click
                    // fills one slot.
                    i = ltr.Length - 1;

                    //update coins

                    dbAccess db = GetComponent<dbAccess>();
                    bgt1.num_coin = (bgt1.num_coin - 4);
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = " + bgt1.num_coin + " where profile_id = " + bgt1.profile_id + string.Empty);
                    db.CloseDB();
                }
            }
            // The counter rises even when no slot was empty.
            bgt1_ltr_click.counter = bgt1_ltr_click.counter + 1;
        }

        
    }
}
