/*
 * Hint button that costs 4 coins. It hides the first still-visible object in ltr_uncheck, turns
 * off its collider and writes the reduced coin total to the profile.
 */
using UnityEngine;

public class bgt3_7_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[3];
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked; 
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		if (bgt3_7.num_coin >= 4) {
			
			for (int x = 0; x<=ltr_uncheck.Length-1; x++) {
				// Objects already hidden are passed over. Once all are hidden, a press changes
				// nothing and charges no coins.
				if (ltr_uncheck[x].renderer.enabled == true) {
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					// Ending the loop here keeps the charge to one object per press.
					x = ltr_uncheck.Length-1;
				
						dbAccess db = GetComponent<dbAccess>();

						bgt3_7.num_coin = bgt3_7.num_coin -4;

						db.OpenDB ("bugtong.db");
						db.BasicQuery ("update player_profile set profile_remain_points = "+ bgt3_7.num_coin +" where profile_id = "+ bgt3_7.profile_id +"");
						db.CloseDB ();
					




				}
			}
		}
	}
}
