/*
 * Spends 4 coins to place the correct letter in the first empty answer slot and lock it. The slot
 * takes the material of the ltr_check tile at the same index and loses its collider, and that tile
 * is moved off screen to (100, 100, 0).
 */
using UnityEngine;
public class bgt5_12_hint_add : MonoBehaviour {
	/// <summary>
	/// Static record, by slot index, of the tile names used as hints.
	/// </summary>
	public static string[] hint = new string[7];
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] ltr_check = new GameObject[7];
	public Texture clicked;
	public Texture unclicked;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown () {
		gameObject.renderer.material.mainTexture = clicked;
	}	
	void OnMouseUp () {
		gameObject.renderer.material.mainTexture = unclicked;
		if (bgt5_12.num_coin >= 4){
			for (int count = 0; count <= ltr.Length - 1; count++)
			{
				// Slot i is paired with ltr_check[i], so ltr_check must list the correct tiles in
				// answer order. The loop ends after the first empty slot, and coins are only
				// charged and saved when one is found.
				if ((ltr[count].renderer.material).name.Substring(0,9) == "empty_box"){
					ltr[count].renderer.material = (ltr_check[count].renderer.material);
					ltr[count].collider.enabled = false;
					ltr_check[count].transform.position = new Vector3(100,100,0);
					hint[count] = ltr_check[count].gameObject.name;
					count = (ltr.Length) - 1;
					dbAccess db = GetComponent<dbAccess>();
					bgt5_12.num_coin -= 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_12.num_coin+" where profile_id = "+bgt5_12.profile_id+"");
					db.CloseDB();
				}
			}
			// The click counter rises once for each press made with 4 or more coins, whether or
			// not an empty slot was found.
			bgt5_12_ltr_click.counter++;
		}
	}
}
