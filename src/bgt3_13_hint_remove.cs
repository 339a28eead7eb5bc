/*
 * Button that, on release with at least 4 coins, hides the first visible letter choice in
 * ltr_uncheck and turns off its collider, then takes 4 coins and saves the total. If no choice is
 * visible, nothing is charged.
 */
using UnityEngine;
public class bgt3_13_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown(){
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		this.gameObject.renderer.material.mainTexture = unclicked;
		if(bgt3_13.num_coin >= 4){
			for(int x = 0 ; x <= ltr_uncheck.Length - 1; x++) {
                         if(ltr_uncheck[x].renderer.enabled == true){
                              ltr_uncheck[x].renderer.enabled = false;
                              ltr_uncheck[x].collider.enabled = false;

                              // Stops after the first hidden choice, so one press removes one
                              // letter.
                              x = ltr_uncheck.Length - 1;

						dbAccess db = GetComponent<dbAccess>();
						
						bgt3_13.num_coin = bgt3_13.num_coin - 4;
						db.OpenDB("bugtong.db");
						db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_13.num_coin+" where profile_id = "+bgt3_13.profile_id+"");
						db.CloseDB();
                         }
                    }
		}
	}
}
