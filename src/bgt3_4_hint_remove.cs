/*
 * Spends 4 coins to remove one letter choice. The first ltr_uncheck entry whose renderer is still
 * on has its renderer and collider turned off, and the new balance is stored in player_profile.
 */
using UnityEngine;

public class bgt3_4_hint_remove : MonoBehaviour {

    public Texture clicked, unclicked;
    public GameObject[] ltr_uncheck = new GameObject[9];

	void Start () {}
	
	void Update () {}

    void OnMouseDown()
    {
     gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        if(bgt3_4.num_coin >= 4){
     
            for(int x=0;x<=ltr_uncheck.Length-1;x++)
            {
                // Choices already hidden are passed over; when none are visible, the balance is
                // left unchanged.
                if(ltr_uncheck[x].renderer.enabled)
                {
                    ltr_uncheck[x].renderer.enabled = false;
                    ltr_uncheck[x].collider.enabled = false;
                    // Ends the loop at the first visible choice, so one press removes one choice
                    // for 4 coins.
                    x=ltr_uncheck.Length-1;

                    dbAccess db = GetComponent<dbAccess>();
                    bgt3_4.num_coin = bgt3_4.num_coin - 4;     
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = " + bgt3_4.num_coin + " where profile_id = " + bgt3_4.profile_id + "");
                    db.CloseDB();
                }
            }           
        }
    }
}
