/*
 * Hint button for the nine-letter riddle: for 4 coins it places the correct letter in the first
 * empty slot, locks that slot, records the hinted object name, saves the reduced balance and
 * increments the shared click counter.
 */
using UnityEngine;

public class bgt3_25_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[9];
	public GameObject[] ltr_check = new GameObject[9];
	
	public static string[] hint = new string[9];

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
		
		if(bgt3_25.num_coin >= 4){
			for(int x = 0; x <= ltr.Length - 1; x++){
				// Slots are checked left to right; the first one whose material name starts with
				// empty_box takes the hint.
				if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					ltr[x].collider.enabled = false;
					// Moving the reference tile to 100, 100 takes it out of its place in the
					// layout.
					ltr_check[x].transform.position = new Vector3(100, 100, 0);
					hint[x] = ltr_check[x].gameObject.name;
					// Forces the loop to end after filling one slot, so each press costs exactly 4
					// coins.
					x = ltr.Length - 1;
					dbAccess db = GetComponent<dbAccess>();
					bgt3_25.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt3_25.num_coin + " where profile_id = " + bgt3_25.profile_id + "");
					db.CloseDB ();
				}
			}
			// Incremented whenever the press happened with at least 4 coins.
			bgt3_25_ltr_click.counter += 1;
		}
	}
}
