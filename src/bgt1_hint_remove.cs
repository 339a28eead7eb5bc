/*
 * A remove-letter button that needs at least 4 coins. It hides the first visible tile in
 * ltr_uncheck and disables its collider. It then takes 4 coins and writes the new count to the
 * active profile row.
 */
using UnityEngine;

public class bgt1_hint_remove : MonoBehaviour
{
    public Texture clicked, unclicked;
    public GameObject[] ltr_uncheck = new GameObject[4];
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

        if (bgt1.num_coin >= 4)
        {
            for (int i = 0; i <= ltr_uncheck.Length - 1; i++)
            {
                if (ltr_uncheck[i].renderer.enabled == true)
                {
                    ltr_uncheck[i].renderer.enabled = false;
                    ltr_uncheck[i].collider.enabled = false;
                    // Ends the loop after this pass, so one tile goes per click; when no tile is
                    // visible, no coins are taken.
                    i = ltr_uncheck.Length - 1;

                    //update coins
                    dbAccess db = GetComponent<dbAccess>();
                    bgt1.num_coin = (bgt1.num_coin - 4);
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = " + bgt1.num_coin + " where profile_id = " + bgt1.profile_id + string.Empty);
                    db.CloseDB();
                }
            }
        }

    }
}
