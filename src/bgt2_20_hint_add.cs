/*
 * Hint button: on release with at least 4 coins, it fills the first empty slot with the material
 * of the ltr_check object at the same index and locks that slot. It moves that object off to
 * (100,100,0), records its name in hint, takes 4 coins and saves the balance.
 */
using UnityEngine;

public class bgt2_20_hint_add : MonoBehaviour {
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
		renderer.material.mainTexture = clicked;	
	}
	
	void OnMouseUp(){	
		renderer.material.mainTexture = unclicked;
		if(bgt2_20.num_coin >= 4){
			for(int a=0; a<=(ltr.Length-1); a++){
				if(ltr[a].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[a].renderer.material = ltr_check[a].renderer.material;
					ltr[a].collider.enabled = false;
					ltr_check[a].transform.position = new Vector3(100, 100, 0);
					hint[a] = ltr_check[a].gameObject.name;
					// Setting the index to the last one ends the loop after this pass, so each
					// press fills only one slot.
					a = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt2_20.num_coin -= 4;
					db.OpenDB ("bugtong.db");
					db.BasicQuery ("update player_profile set profile_remain_points = " + bgt2_20.num_coin + " where profile_id = " + bgt2_20.profile_id + "");
					db.CloseDB ();
				}
			}
			// Raised whenever the coin check passes, even if every slot was already filled.
			bgt2_20_ltr_click.counter++;
		}
	}
}
