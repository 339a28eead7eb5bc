/*
 * Button that, for 4 coins, hides the first still-visible letter choice in ltr_uncheck and saves
 * the new coin total to player_profile. Pressing and releasing swap between the clicked and
 * unclicked textures.
 */
using UnityEngine;

public class bgt2_15_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	public GameObject[] ltr_uncheck = new GameObject[7];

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
		
		// Without 4 coins the click does nothing, so bgt2_15.num_coin cannot drop below zero here.
		if (bgt2_15.num_coin >= 4){
			
			for(int x=0; x<=ltr_uncheck.Length-1; x++) {
				if(ltr_uncheck[x].renderer.renderer.enabled){
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					// Moving x to the last index stops the loop, so each click hides one choice
					// and charges once.
					x = ltr_uncheck.Length-1;
					
					dbAccess con = GetComponent<dbAccess>();
					bgt2_15.num_coin -= 4;
					
					con.OpenDB("bugtong.db");
					con.BasicQuery("update player_profile set profile_remain_points = " + bgt2_15.num_coin + " where profile_id = " + bgt2_15.profile_id + "");
					con.CloseDB();
				}
			}

			
		}
	}
	
}
