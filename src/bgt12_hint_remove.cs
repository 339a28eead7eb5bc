using UnityEngine;

/// <summary>
/// Hint that hides one wrong letter tile for 4 coins. It only charges when a tile is still visible.
/// </summary>
public class bgt12_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;

	public GameObject[] ltr_uncheck = new GameObject[3];

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		if (bgt12.num_coin >= 4) {
			for (int i = 0; i <= ltr_uncheck.Length - 1; i++) {
				if (ltr_uncheck [i].renderer.renderer.enabled == true) {
					ltr_uncheck [i].renderer.enabled = false;
					ltr_uncheck [i].collider.enabled = false;
					// Ends the loop so only one tile is hidden and charged per press.
					i = ltr_uncheck.Length - 1;
					
					dbAccess db = GetComponent<dbAccess> ();
					bgt12.num_coin = bgt12.num_coin - 4;
					
					db.OpenDB ("bugtong.db");
					// The new coin total is written at once.
					db.BasicQuery ("update player_profile set profile_remain_points = " + bgt12.num_coin + " where profile_id = " + bgt12.profile_id + "");
					db.CloseDB ();
				}
			}
		}
	}
}
