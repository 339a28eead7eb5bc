/*
 * A hint button that reveals the next letter for 4 coins. On release it fills the first empty
 * answer slot with the solution tile at the same index, locks that slot and charges the player.
 */
using UnityEngine;

public class bgt2_19_hint_add : MonoBehaviour
{
    public Texture clicked;
    public Texture unclicked;
    public GameObject[] ltr = new GameObject[8];
    public GameObject[] ltr_check = new GameObject[8];
    public static string[] hint = new string[8];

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
        // deduct 4 coins per click
        if (bgt2_19.num_coin >= 4)
        {
            for (int i = 0; i <= ltr.Length-1; i++)
            {

                // Setting i to the last index ends the loop after one fill. The disabled slot
                // collider keeps ltr_retrieve from taking the letter back and keeps the
                // wrong-answer reset from clearing it.
                if (ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
                {
                    ltr[0+i].renderer.material = ltr_check[0+i].renderer.material;
                    ltr[0+i].collider.enabled = false;
                    ltr_check[i].transform.position = new Vector3(100, 100, 0);
                    // The used solution tile's name is recorded at the slot's index.
                    hint[i] = ltr_check[i].gameObject.name;

                    i = ltr.Length - 1;

                    dbAccess db = GetComponent<dbAccess>();
                    bgt2_19.num_coin -= 4;
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_19.num_coin + " where profile_id = " + bgt2_19.profile_id + "");
                    db.CloseDB();

                }

            }
            // counter rises on every press made with at least 4 coins, even when no slot was empty
            // and nothing was charged.
            bgt2_19_ltr_click.counter += 1;
        }
    }
}
