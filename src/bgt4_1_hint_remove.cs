using UnityEngine;

using Mono.Data.Sqlite; 

public class bgt4_1_hint_remove : MonoBehaviour {

    public Texture clicked;
    public Texture unclicked;

    public GameObject[] ltr_uncheck = new GameObject[3];

    void Start () {	
    }
	
    void Update () {	
    }
    void OnMouseDown()
    {
    	gameObject.renderer.material.mainTexture = clicked;
    }
    void OnMouseUp()
    {
    	gameObject.renderer.material.mainTexture = unclicked;

		if (bgt4_1.num_coin >= 4) {

	        for (int i = 0; i <= ltr_uncheck.Length - 1; i++) {
				
				if (ltr_uncheck[i].renderer.renderer.enabled) {
	        		ltr_uncheck[i].renderer.enabled = false;
	        		ltr_uncheck[i].collider.enabled = false;
					i = ltr_uncheck.Length - 1;
					
				dbAccess db = GetComponent<dbAccess>();
				bgt4_1.num_coin = bgt4_1.num_coin - 4;
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_remain_points = " + bgt4_1.num_coin + " where profile_id = " + bgt4_1.profile_id + "");
				db.CloseDB();
	        	}
	        }
		}
    }
}
