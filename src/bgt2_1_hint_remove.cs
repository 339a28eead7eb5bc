/*
 * Spends 4 coins to hide the first still-visible object in ltr_uncheck, turning off its renderer
 * and collider so it can no longer be picked, then saves the lowered coins.
 */
using UnityEngine;

public class bgt2_1_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[6];
	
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
		
		if(bgt2_1.num_coin >= 4){
			for (int x = 0; x <= ltr_uncheck.Length-1; x++) {
				if (ltr_uncheck[x].renderer.enabled == true) {
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					// Ends the loop after one object; when none is visible nothing is charged.
					x = ltr_uncheck.Length-1;
					
					dbAccess myDB = GetComponent<dbAccess>();
					bgt2_1.num_coin -= 4;
					myDB.OpenDB("bugtong.db");
					myDB.BasicQuery("update player_profile set profile_remain_points = "+bgt2_1.num_coin+" where profile_id = "+bgt2_1.profile_id+"");
					myDB.CloseDB();
				}
			}
		}
	}
}
