/*
 * A button that costs 4 coins. It hides and disables the first still-visible object in ltr_uncheck
 * and writes the reduced coin total to player_profile.
 */
using UnityEngine;

public class bgt3_10_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[9];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown () {
		renderer.material.mainTexture = clicked; 	
	}
	
	void OnMouseUp () {
		renderer.material.mainTexture = unclicked;
		if (bgt3_10.num_coin >= 4){
			for(int i = 0; i <= (ltr_uncheck.Length - 1); i++){
				// Setting i to the last index stops the loop after one object; when every object
				// is already hidden, no coins are taken.
				if(ltr_uncheck[i].renderer.enabled){
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					i = (ltr_uncheck.Length - 1);
					dbAccess db = GetComponent<dbAccess>();
					bgt3_10.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_10.num_coin+" where profile_id = "+bgt3_10.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}
