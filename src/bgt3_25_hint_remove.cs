using UnityEngine;

/// <summary>
/// Remove hint: for 4 coins hides the first still-visible decoy tile from ltr_uncheck.
/// </summary>
public class bgt3_25_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[1];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		GetComponent<Renderer>().material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		
		GetComponent<Renderer>().material.mainTexture = unclicked;
		
		if(bgt3_25.num_coin >= 4){
			for(int y = 0; y <= ltr_uncheck.Length - 1; y++){
				if(ltr_uncheck[y].GetComponent<Renderer>().renderer.enabled == true){
					ltr_uncheck[y].GetComponent<Renderer>().enabled = false;
					ltr_uncheck[y].GetComponent<Collider>().enabled = false;
					// Ends the loop after one tile, so each click removes one tile and charges
					// once; with none visible nothing is charged.
					y = ltr_uncheck.Length - 1;
					dbAccess db = GetComponent<dbAccess>();
					bgt3_25.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt3_25.num_coin + " where profile_id = " + bgt3_25.profile_id + "");
					db.CloseDB ();
				}
			}
		}
	}
}
