/*
 * Hint button for puzzle 14. With at least 4 coins, a release fills the first empty box with the
 * matching ltr_check letter, locks that box against clicks, takes 4 coins and writes the new total
 * for bgt3_14.profile_id to the database.
 */
using UnityEngine;
public class bgt3_14_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	/// <summary>
	/// Static record of which ltr_check object name was revealed for each box index.
	/// </summary>
	public static string[] hint = new string[4];
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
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
		if(bgt3_14.num_coin >= 4){
          		for(int x = 0 ; x <= ltr.Length - 1; x++) {
                         if(ltr[x].renderer.material.name.Substring(0, 9) == "empty_box"){
                              ltr[x].renderer.material = ltr_check[x].renderer.material;
                              // A box without a collider cannot be clicked, and bgt3_14's
                              // wrong-answer reset skips it.
                              ltr[x].collider.enabled = false; 
                              // Moves the revealed letter's checker object out of view.
                              ltr_check[x].transform.position = new UnityEngine.Vector3(100, 100, 0);
                              hint[x] = ltr_check[x].gameObject.name;

                              // Forces the loop to end, so one press fills one box at most.
                              x = ltr.Length - 1;

						
						
						dbAccess db = GetComponent<dbAccess>();
						
						bgt3_14.num_coin = bgt3_14.num_coin - 4;
						db.OpenDB("bugtong.db");
						db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_14.num_coin+" where profile_id = "+bgt3_14.profile_id+"");
						db.CloseDB();
                         }
                    }
               	// Raised on every press that had enough coins, even when no box was empty.
               	bgt3_14_ltr_click.counter ++;
          	}
	}
}
