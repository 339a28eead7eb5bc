using UnityEngine;

public class bgt5_4_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[5];
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
		void OnMouseDown(){
			renderer.material.mainTexture = clicked;
		}	
		
		void OnMouseUp(){
			renderer.material.mainTexture = unclicked;
			// Removing a tile costs 4 coins; the first still visible tile in ltr_uncheck is
			// hidden, so that list should hold only wrong letters.
			if(bgt5_4.num_coin >= 4){
			for(int i = 0; i <= ltr_uncheck.Length-1; i++){
				if(ltr_uncheck[i].renderer.enabled == true){
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Forces the loop to stop after one tile is removed.
					i = ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt5_4.num_coin -= 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_4.num_coin+" where profile_id = "+bgt5_4.profile_id+"");
					db.CloseDB();
					
				}
			}
			}
		}
}
