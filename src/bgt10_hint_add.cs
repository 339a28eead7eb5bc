/*
 * Works as a hint button. On release, if at least 4 coins are held, it fills the first empty slot
 * with the letter from the matching ltr_check object. It then charges 4 coins, saves the new
 * balance and records the letter's name in hint.
 */
using UnityEngine;

public class bgt10_hint_add : MonoBehaviour {
	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	public static string[] hint = new string[4];
	
	private void Start () {

	}
	private void Update () {
	
	}
	private void OnMouseDown() {
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	private void OnMouseUp() {
		this.gameObject.renderer.material.mainTexture = unclicked;
		if (bgt10.num_coin >= 4) {
			for (int x = 0; x <= ltr.Length-1; x++) {
				if (ltr[x].renderer.material.name.Substring(0,9) == "empty_box") {
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					// Turning the collider off locks the letter against retrieval and against
					// bgt10's wrong-answer reset; setting x ends the loop after one slot.
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100,100,0);
					hint[x] = ltr_check[x].gameObject.name;
					x = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt10.num_coin = bgt10.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt10.num_coin+" where profile_id = "+bgt10.profile_id+"");
					db.CloseDB();
				}
			}
			bgt10_ltr_click.counter++;
		}
	}
}
