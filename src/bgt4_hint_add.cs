/*
 * A hint button that costs four coins. On release with enough coins, it fills the first empty_box
 * slot with the material of the ltr_check object at the same index and turns that slot's collider
 * off. It then moves the ltr_check object to (100,100,0), records its name in the static hint
 * array, and saves the lower balance to player_profile.
 */
using UnityEngine;

public class bgt4_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	
	public static string[] hint = new string[4];
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		
		if(bgt4.num_coin >= 4){
			for(int a=0; a<=ltr.Length-1; a++){
				// ltr and ltr_check are paired by index, so ltr_check[a] supplies the letter for
				// slot a.
				if(ltr[a].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[a].renderer.material = ltr_check[a].renderer.material;
					ltr[a].collider.enabled = false;
					ltr_check[a].transform.position = new Vector3(100.0f,100.0f,0.0f);
					// hint is indexed by slot, so hint[a] names the letter given for slot a.
					hint[a] = ltr_check[a].gameObject.name;
					a = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt4.num_coin = bgt4.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4.num_coin+" where profile_id = "+bgt4.profile_id+"");
					db.CloseDB();
				}
			}
			// Runs whenever coins suffice, even if no slot was empty.
			bgt4_ltr_click.counter++;
		}
	}
}
