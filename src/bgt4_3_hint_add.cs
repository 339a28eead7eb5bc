/*
 * Hint button for bgt4_3: when the balance is 4 or more, reveals the correct letter from ltr_check
 * in the first empty slot, locks that slot, hides the tile and deducts 4 coins, written to
 * bugtong.db.
 */
using UnityEngine;

public class bgt4_3_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
	
	public static string[] hint = new string[5];
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt4_3.num_coin >= 4){
			for(int i=0; i<=ltr.Length-1; i++){
				// Only the first empty slot is filled, because i jumps to the last index; if none
				// is empty the balance is unchanged.
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// Locked slots are left alone by the wrong-answer reset and ignore clicks.
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100f,100f,0);
					// Records the revealed tile's name at that slot's index.
					hint[i] = ltr_check[i].gameObject.name;
					i=ltr.Length-1;
					//UPDATE BALANCE
					dbAccess dbAccess = GetComponent<dbAccess>();
					bgt4_3.num_coin = bgt4_3.num_coin-4;
					dbAccess.OpenDB("bugtong.db");
					dbAccess.BasicQuery("update player_profile set profile_remain_points = "+bgt4_3.num_coin+" where profile_id = "+bgt4_3.profile_id+"");
					dbAccess.CloseDB();
				}
			}
			bgt4_3_ltr_click.counter ++;
		}
	}
}
