/*
 * A hint button that hides one choice tile for 4 coins. On release it hides and disables the first
 * still-visible tile in ltr_uncheck and charges the player.
 */
using UnityEngine;

public class bgt2_19_hint_remove : MonoBehaviour
{
    public Texture clicked;
    public Texture unclicked;
    public GameObject[] ltr_uncheck = new GameObject[8];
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
        // remove 4 coins per click
        if (bgt2_19.num_coin >= 4)
        {
            for (int i = 0; i <= ltr_uncheck.Length-1; i++)
            {
                // Only the first visible tile is taken, because moving i to the last index stops
                // the loop. When no tile is visible, no coins are charged.
                if (ltr_uncheck[i].renderer.enabled)
                {
                    ltr_uncheck[i].renderer.enabled = false;
                    ltr_uncheck[i].collider.enabled = false;

                    i = ltr_uncheck.Length - 1;

                    dbAccess db = GetComponent<dbAccess>();
                    bgt2_19.num_coin -= 4;
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_19.num_coin + " where profile_id = " + bgt2_19.profile_id + "");
                    db.CloseDB();
                }
            }
           
        }
    }
}
