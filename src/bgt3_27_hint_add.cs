/*
 * Buys a hint for 4 coins. On button release it fills the first empty letter slot with the correct
 * letter and locks that slot. Nothing happens if the player has fewer than 4 coins.
 */
using UnityEngine;

public class bgt3_27_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
	/// <summary>
	/// Static record of the correct-letter object name used for each hinted slot index.
	/// </summary>
	public static string[] hint = new string[6];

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
		if(bgt3_27.num_coin >= 4){
			for(int i = 0; i <= ltr.Length-1; i++){
				// The slot takes the material of its matching correct letter, and its collider is
				// disabled. This stops the retrieve script and the wrong-answer reset from
				// clearing it. The correct letter is then moved to (100, 100, 0).
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100f, 100f, 0f);
					hint[i] = ltr_check[i].gameObject.name;
					// Setting i to the last index ends the loop after this slot, so one hint costs
					// 4 coins once.
					i = ltr.Length - 1;
	
					dbAccess db = GetComponent<dbAccess>();
					bgt3_27.num_coin = bgt3_27.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_27.num_coin+" where profile_id = "+bgt3_27.profile_id+"");
					db.CloseDB();
				}
			}
			// Runs whenever coins were enough, even if no slot was empty.
			bgt3_27_ltr_click.counter++;
		}
	}
}
