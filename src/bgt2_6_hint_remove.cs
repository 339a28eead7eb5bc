using UnityEngine;

/// <summary>
/// Hint button that hides one letter choice tile for 4 coins.
/// </summary>
public class bgt2_6_hint_remove : MonoBehaviour
{
    public Texture clicked, unclicked;
    public GameObject[] ltr_uncheck = new GameObject[9];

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
        if (bgt2_6.num_coin >= 4) 
        {
            for (int ltr_uncheck_r = 0; ltr_uncheck_r < ltr_uncheck.Length; ltr_uncheck_r++)
            {
                // The first visible choice in the list is hidden; the list order decides which
                // letter goes.
                if (ltr_uncheck[ltr_uncheck_r].renderer.renderer.enabled == true)
                {
                    ltr_uncheck[ltr_uncheck_r].collider.enabled = false;
                    ltr_uncheck[ltr_uncheck_r].renderer.enabled = false;
                    // Stops after one tile so a single press costs 4 coins once.
                    ltr_uncheck_r = ltr_uncheck.Length - 1;

                    dbAccess DB = GetComponent<dbAccess>();
                    bgt2_6.num_coin -= 4;
                    DB.OpenDB("bugtong.db");
                    DB.BasicQuery("update player_profile set profile_remain_points = " + bgt2_6.num_coin + " where profile_id = " + bgt2_6.profile_id + "");
                    DB.CloseDB();
                }
            }
            
        }
    }
}
