/*
 * For 4 coins, hides and disables the first letter choice in ltr_uncheck that is still visible,
 * then saves the reduced coin count to the profile.
 */
using UnityEngine;

public class bgt2_18_hint_remove : MonoBehaviour {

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
		
		if(bgt2_18.num_coin >= 4){
			for(int x=0;x<=ltr_uncheck.Length-1;x++){
				// Only choices still shown are candidates. Setting x to the last index stops the
				// loop after one, so each click removes one letter and charges once.
				if(ltr_uncheck[x].renderer.enabled == true){
					ltr_uncheck[x].renderer.enabled = false;	
					ltr_uncheck[x].collider.enabled = false;
					x = ltr_uncheck.Length-1;
					
					//deducting coins
					dbAccess db = GetComponent<dbAccess>();
					bgt2_18.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt2_18.num_coin+" where profile_id = "+bgt2_18.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}
