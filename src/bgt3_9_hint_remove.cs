/*
 * Sells the removal of a decoy tile for bgt3_9. With at least 4 coins, the first visible tile in
 * ltr_uncheck is hidden and made unclickable, and 4 coins are deducted and saved.
 */
using UnityEngine;

public class bgt3_9_hint_remove : MonoBehaviour {
	
	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;

        // For example, 5 coins allow one removal and leave 1; with 3 coins nothing happens.
        if (bgt3_9.num_coin >= 4)
        {

            for (int i = 0; i <= ltr_uncheck.Length - 1; i++)
            {
                if (ltr_uncheck[i].renderer.enabled == true)
                {
                    ltr_uncheck[i].renderer.enabled = false;
                    ltr_uncheck[i].collider.enabled = false;
					// This ends the loop, so one press removes one tile.
					i = ltr_uncheck.Length - 1;

                    dbAccess db = GetComponent<dbAccess>();
                    bgt3_9.num_coin = bgt3_9.num_coin - 4;
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = " + bgt3_9.num_coin + " where profile_id = " + bgt3_9.profile_id + "");
                    db.CloseDB();
                }
            }
        }
	}

}
