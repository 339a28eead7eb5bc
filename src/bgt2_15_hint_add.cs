/*
 * Hint button that, for 4 coins, fills the leftmost empty answer box with its correct letter. The
 * letter's material comes from the matching ltr_check object, which is then moved off to
 * (100,100,0). The box's collider is disabled so the letter cannot be taken back or cleared on a
 * wrong answer. The check object's name goes into hint, and the new coin total is saved to
 * player_profile.
 */
using UnityEngine;

public class bgt2_15_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] ltr_check = new GameObject[7];
	
	public static string[] hint = new string[7];
	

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
		if (bgt2_15.num_coin >= 4){
			for(int x=0; x<=ltr.Length-1; x++) {
				if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					
					ltr[x].collider.enabled = false;
					
					ltr_check[x].transform.position = new Vector3(100,100,0);
					hint[x] = ltr_check[x].gameObject.name;
					

					// Ending the loop here limits a click to one box and one 4-coin charge.
					x = ltr.Length-1;
					
					dbAccess con = GetComponent<dbAccess>();
					bgt2_15.num_coin -= 4;
					
					con.OpenDB("bugtong.db");
					con.BasicQuery("update player_profile set profile_remain_points = " + bgt2_15.num_coin + " where profile_id = " + bgt2_15.profile_id + "");
					con.CloseDB();
				}
			}
			
			//Click Counter
			bgt2_15_ltr_click.counter++;
			
		}
	}
}
