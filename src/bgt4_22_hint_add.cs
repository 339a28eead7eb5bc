/*
 * Hint button for the six-slot riddle: for 4 coins it copies the matching ltr_check material into
 * the first empty slot, locks that slot against clicks and the wrong-guess reset, moves the source
 * letter to (100, 100, 0), records its name in hint and saves the coin count.
 */
using UnityEngine;

public class bgt4_22_hint_add : MonoBehaviour {
	
		public Texture clicked, unclicked;
		
		public static string[] hint = new string[6];
		
		public GameObject[] ltr = new GameObject[6];
		public GameObject[] ltr_check = new GameObject[6];
	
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
		
		// Needs at least 4 coins; setting c to the last index ends the loop, so one click fills
		// one slot, while the counter rises even when no slot was empty.
		if (bgt4_22.num_coin >= 4){
			for (int c = 0; c <= ltr.Length -1; c++){
				if ((ltr[c].renderer.material.name).Substring(0,9) == "empty_box"){
					ltr[c].renderer.material = ltr_check[c].renderer.material;
					ltr[c].collider.enabled = false;
					ltr_check[c].transform.position = new Vector3(100, 100, 0);
					hint[c] = ltr_check[c].gameObject.name;
					c = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
		
						bgt4_22.num_coin = bgt4_22.num_coin - 4;
						db.OpenDB ("bugtong.db");
						db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_22.num_coin+" where profile_id = "+ bgt4_22.profile_id +"");
						db.CloseDB();
				}
			}
			
		bgt4_22_ltr_click.counter++;
		
		}
	}
}
