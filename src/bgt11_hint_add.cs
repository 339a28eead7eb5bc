/*
 * Works as a hint button for the six-slot screen. On release, with at least 4 coins, it copies the
 * matching ltr_check letter into the first empty slot and moves that letter object to (100,100,0).
 * It then deducts 4 coins, saves the balance and stores the letter's name in hint.
 */
using UnityEngine;

public class bgt11_hint_add : MonoBehaviour {
	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
	
	public static string[] hint = new string[6];
	
	private void Start () {

	}
	private void Update () {
	
	}
	private void OnMouseDown() {
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	private void OnMouseUp() {
		this.gameObject.renderer.material.mainTexture = unclicked;
		if (bgt11.num_coin >= 4) {
			for (int x = 0; x <= ltr.Length-1; x++) {
				if (ltr[x].renderer.material.name.Substring(0,9) == "empty_box") {
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					// A disabled collider keeps the hint letter in place through retrieval and the
					// wrong-answer reset; assigning x stops the loop after one slot.
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100,100,0);
					hint[x] = ltr_check[x].gameObject.name;
					x = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt11.num_coin = bgt11.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt11.num_coin+" where profile_id = "+bgt11.profile_id+"");
					db.CloseDB();
				}
			}
			bgt11_ltr_click.counter++;
		}
	}
}
