/*
 * Hint button: when at least 4 coins remain, it fills the first empty slot with the correct letter
 * from the matching ltr_check object, deducts 4 coins and saves the new total to the active
 * profile. For example, 10 coins become 6.
 */
using UnityEngine;

public class bgt2_26_hint_add : MonoBehaviour {
	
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

	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt2_26.num_coin >= 4){
			for(int x = 0; x < ltr.Length; x++){
				if(ltr[x].renderer.material.name.Substring(0, 9) == "empty_box"){
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					// Turning off the slot's collider means the hint cannot be clicked away, and
					// the wrong-answer reset skips it. The source object moves off screen to (100,
					// 100, 0).
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100, 100, 0);
					hint[x] = ltr_check[x].gameObject.name;
					x = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>(); //component to connect to database and retrieve data
					bgt2_26.num_coin = bgt2_26.num_coin - 4;
					// update database coins used or remain
					db.OpenDB ("bugtong.db");	
					db.BasicQuery ("update player_profile set profile_remain_points = "+bgt2_26.num_coin+" where profile_id = "+bgt2_26.profile_id);
					db.CloseDB ();
					
				}
			}
				// The counter goes up after the loop, even when no empty slot was found.
				bgt2_26_ltr_click.counter++;
		}
	}
}
