/*
 * Hint button: with at least 4 coins, it copies the correct letter from the matching ltr_check
 * object into the first empty slot. It then moves that source off-screen, records its name in
 * hint, and takes 4 coins in memory and in the database.
 */
using UnityEngine;

public class bgt26_hint_add : MonoBehaviour {
	public static string[] hint = new string[4];	
	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	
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
		if (bgt26.num_coin >= 4) {
						for(int i=0;i<ltr.Length;i++){
			if (ltr[i].renderer.material.name.Substring(0, 9) == "empty_box") {
								ltr[i].renderer.material = ltr_check[i].renderer.material;
								// A disabled collider marks the slot as placed by a hint, so bgt26
								// leaves it alone when it clears a wrong answer.
								ltr[i].collider.enabled=false;
								ltr_check[i].transform.position = new Vector3(100,100,0);
								hint[i]=ltr_check[i].gameObject.name;
								i = ltr.Length - 1;
				dbAccess dbManager = GetComponent<dbAccess>();
				bgt26.num_coin-=4;
				dbManager.OpenDB("bugtong.db");
				dbManager.BasicQuery("update player_profile set profile_remain_points = "+bgt26.num_coin+" where profile_id = "+bgt26.profile_id+"");
				dbManager.CloseDB();
							}
						}

				// This runs on every click with enough coins, whether or not a slot was filled.
				bgt26_ltr_click.counter++;	
		}
	}
}
