/*
 * A hint button. For 4 coins it fills the first empty answer box with the correct letter from the
 * ltr_check object at the same index, locks that box, moves the used choice off screen, records
 * its name in hint, and writes the new coin total to the profile.
 */
using UnityEngine;

public class bgt2_18_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];
	public static string[] hint = new string[8];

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
			for(int x=0;x<=ltr.Length-1;x++){
				if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[x].renderer.material = ltr_check[x].renderer.material;	
					// With its collider off, the box cannot be clicked back, and the wrong-answer
					// reset in bgt2_18 leaves it filled.
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100f, 100f, 0f);
					hint[x] = ltr_check[x].gameObject.name;
					// Ending the loop here keeps each click to one letter and one 4-coin charge.
					x = ltr.Length-1;
					
					//deducting coins
					dbAccess db = GetComponent<dbAccess>();
					bgt2_18.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt2_18.num_coin+" where profile_id = "+bgt2_18.profile_id+"");
					db.CloseDB();
				}
			}
			bgt2_18_ltr_click.counter++;
		}
	}
}
