using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_25_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[8];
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
		// Each press costs 4 coins and hides at most one choice; with fewer than 4 coins nothing
		// changes.
		if(bgt2_25.num_coin >= 4){
			for(int z=0; z < ltr_uncheck.Length; z++){
				if(ltr_uncheck[z].renderer.renderer.enabled == true){
					ltr_uncheck[z].renderer.enabled = false;
					ltr_uncheck[z].collider.enabled = false;
					// Setting z to the last index ends the loop after this pass, so only the first
					// visible choice is hidden and charged.
					z = ltr_uncheck.Length -1;
					dbAccess db = GetComponent<dbAccess>(); //component to connect to database and retrieve data
					bgt2_25.num_coin = bgt2_25.num_coin - 4;
					// update database coins used or remain
					db.OpenDB ("bugtong.db");	
					// The new coin total is written at once so the spend survives a scene change.
					db.BasicQuery ("update player_profile set profile_remain_points = "+bgt2_25.num_coin+" where profile_id = "+bgt2_25.profile_id);
					db.CloseDB ();
				}
			}
		}
	}
}
