/*
 * Lets the player spend 4 coins to hide one of the choice tiles listed in ltr_uncheck, swapping
 * the button texture while it is pressed.
 */
using UnityEngine;
public class bgt5_11_hint_remove : MonoBehaviour {
	
	public GameObject[] ltr_uncheck = new GameObject[4];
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
		// Needs at least 4 coins. Only the first tile still visible is hidden and made
		// unclickable; the loop then ends and the new balance is saved, e.g. 10 becomes 6. If no
		// tile is visible, nothing is charged.
		if (bgt5_11.num_coin >= 4){
			for (int count = 0; count <= ltr_uncheck.Length - 1; count++)
			{
				if (ltr_uncheck[count].renderer.renderer.enabled == true){
					ltr_uncheck[count].renderer.enabled = false;
					ltr_uncheck[count].collider.enabled = false;
					count = (ltr_uncheck.Length) - 1;
					dbAccess db = GetComponent<dbAccess>();
					bgt5_11.num_coin -= 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_11.num_coin+" where profile_id = "+bgt5_11.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}
