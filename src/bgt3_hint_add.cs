/*
 * Acts as the six-slot hint button. When released with at least 4 coins, it copies the correct
 * material from ltr_check into the first empty slot, disables that slot's collider, moves the used
 * choice away and saves the new coin total.
 */
using UnityEngine;

public class bgt3_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
	public static string[] hint = new string[6];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		renderer.material.mainTexture = clicked;
	}

	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		if (bgt3.num_coin >= 4) {
			for (int i =0; i <=ltr.Length-1 ; i++){
				if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					// The static hint array records which choice filled each slot.
					hint[i] = ltr_check[i].gameObject.name;
					// Forces the loop to stop after one slot, so one hint costs exactly 4 coins.
					i = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt3.num_coin = bgt3.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3.num_coin+" where profile_id = " + bgt3.profile_id + "");
					db.CloseDB();
				}
			}
			bgt3_ltr_click.counter = bgt3_ltr_click.counter + 1;
		}
	}
}
