/*
 * A hint button. For 4 coins, it fills the first empty slot with its correct letter and locks that
 * slot, then saves the balance to the active profile.
 */
using UnityEngine;

public class bgt5_21_hint_add : MonoBehaviour {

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

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		if (bgt5_21.num_coin >= 4) {
			for (int i = 0; i <= ltr.Length-1; i++) {
				// ltr_check[i] holds the right letter for slot i. Turning off the slot's collider
				// keeps it from being clicked back or cleared, and setting i ends the loop after
				// one slot.
				if (ltr [i].renderer.material.name.Substring (0, 9) == "empty_box") {
					ltr [i].renderer.material = ltr_check [i].renderer.material;
					ltr [i].collider.enabled = false;
					ltr_check [i].transform.position = new Vector3 (100, 100, 0);
					hint [i] = ltr_check [i].gameObject.name;
					i = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess> ();
					bgt5_21.num_coin -= 4;
					db.OpenDB ("bugtong.db");
										db.BasicQuery ("update player_profile set profile_remain_points = " + bgt5_21.num_coin + " where profile_id = " + bgt5_21.profile_id + "");
										db.CloseDB ();
				}
			}

			// Runs whenever the balance allowed a hint, even if no slot was empty.
			bgt5_21_ltr_click.counter++;
		}
	}


}
