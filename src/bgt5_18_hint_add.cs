/*
 * Hint button: for four coins, fills the first empty answer slot with the correct letter from
 * ltr_check at the same index and locks that slot. It also moves the matching choice away and
 * records its name in hint.
 */
using UnityEngine;

public class bgt5_18_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject [9];
	public GameObject[] ltr_check = new GameObject [9];
	public static string[] hint = new string [9];

	void Start () {
	
	}

	void Update () {
	
	}

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		if(bgt5_18.num_coin >= 4)
		{
			for(int x = 0; x <= ltr.Length-1; x++)
			{
				if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box")
				{
					// Turning off the slot's collider stops the retrieve script from removing this
					// letter and makes the wrong-answer reset in bgt5_18 keep it.
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					ltr[x].collider.enabled = false;
					// The used choice is moved to (100, 100, 0) rather than being disabled.
					ltr_check[x].transform.position = new Vector3(100.0f,100.0f,0.0f);
					hint[x] = ltr_check[x].gameObject.name;
					// Setting x to the last index ends the loop, so one press fills one slot and
					// costs four coins.
					x = ltr.Length-1;

					dbAccess db = GetComponent<dbAccess>();
				
					bgt5_18.num_coin = bgt5_18.num_coin - 4;

					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+ bgt5_18.num_coin+" where profile_id = "+ bgt5_18.profile_id+"");
					db.CloseDB ();
				}
			}
			// Rises once per press whenever there are at least four coins, even if no empty slot
			// was found; unlike in bgt5_18_ltr_click, it has no cap.
			bgt5_18_ltr_click.counter++;
		}
	}
}
