/*
 * Buys a hint for 4 coins that fills the first empty letter slot with its correct letter and locks
 * it.
 */
using UnityEngine;

public class bgt3_28_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];

	/// <summary>
	/// Records the correct-letter object name used for each hinted slot.
	/// </summary>
	public static string[] hint = new string[4];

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
		if(bgt3_28.num_coin >= 4){
			for(int i = 0; i <= ltr.Length-1; i++){
				// Copies the correct letter's material and disables the slot collider, so retrieve
				// and the wrong-answer reset leave it alone; the correct letter moves to (100,
				// 100, 0).
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100f, 100f, 0f);
					hint[i] = ltr_check[i].gameObject.name;
					// Ends the loop, so one hint costs 4 coins once.
					i = ltr.Length - 1;
	
					dbAccess db = GetComponent<dbAccess>();
					bgt3_28.num_coin = bgt3_28.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_28.num_coin+" where profile_id = "+bgt3_28.profile_id+"");
					db.CloseDB();
				}
			}
			// Runs whenever coins were enough, even if no slot was empty.
			bgt3_28_ltr_click.counter++;
		}
	}
}
