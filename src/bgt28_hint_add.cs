/*
 * Spends 4 coins to fill the first empty of six answer slots with its correct letter and saves the
 * new coin count.
 */
using UnityEngine;

public class bgt28_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject [] ltr = new GameObject[6];
	public GameObject [] ltr_check = new GameObject[6];
	public static string[] hint = new string[6];

	void Start () {
		
	}

	void Update () {
		
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
		
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		// Slot a copies ltr_check[a]'s material and loses its collider, so the wrong-answer reset
		// and slot clicks skip it. ltr_check[a] moves to (100,100,0) and its name goes into
		// hint[a].
		if(bgt28.num_coin >= 4)
		{	
			for(int a=0; a<=ltr.Length-1; a++)
			{
				if(ltr[a].renderer.material.name.Substring (0,9) == "empty_box")
				{
					ltr[a].renderer.material = ltr_check[a].renderer.material;
					ltr[a].collider.enabled = false;
					ltr_check[a].transform.position = new Vector3(100,100,0);
					hint[a] = ltr_check[a].gameObject.name;
					// Setting a to the last index stops the loop after this slot, so one click
					// fills at most one slot and charges 4 coins once.
					a = ltr.Length-1;

					dbAccess db = GetComponent<dbAccess>();
					bgt28.num_coin -= 4;
					db.OpenDB("bugtong.db"); 
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt28.num_coin+" where profile_id = "+bgt28.profile_id+"");
					db.CloseDB();
				}
			}
			// The counter rises for every click that passes the coin check.
			bgt28_ltr_click.counter++;
		}
	}
}
