/*
 * Spends 4 coins to hide one of the seven tiles listed in ltr_uncheck, swapping the button texture
 * while it is pressed.
 */
using UnityEngine;
public class bgt5_12_hint_remove : MonoBehaviour {
	
	public GameObject[] ltr_uncheck = new GameObject[7];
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
		// With at least 4 coins, the first visible tile is hidden and made unclickable, the loop
		// stops and the new balance is saved, e.g. 9 becomes 5. With no visible tile, no coins are
		// taken.
		if (bgt5_12.num_coin >= 4){
			for (int count = 0; count <= ltr_uncheck.Length - 1; count++)
			{
				if (ltr_uncheck[count].renderer.renderer.enabled == true){
					ltr_uncheck[count].renderer.enabled = false;
					ltr_uncheck[count].collider.enabled = false;
					count = (ltr_uncheck.Length) - 1;
					dbAccess db = GetComponent<dbAccess>();
					bgt5_12.num_coin -= 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_12.num_coin+" where profile_id = "+bgt5_12.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}
