using UnityEngine;

/// <summary>
/// Hint that hides one wrong letter tile for 4 coins. It only charges when a tile in ltr_uncheck is
/// still visible.
/// </summary>
public class bgt11_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	public GameObject[] ltr_uncheck = new GameObject[2];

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

		// Below 4 coins the press does nothing.
		if (bgt11.num_coin >= 4) {
			for (int i = 0; i <= ltr_uncheck.Length - 1; i++) {
				if (ltr_uncheck [i].renderer.renderer.enabled == true) {
					ltr_uncheck [i].renderer.enabled = false;
					ltr_uncheck [i].collider.enabled = false;
					// Setting i to the last index ends the loop, so one press hides only one tile
					// and charges only once.
					i = ltr_uncheck.Length - 1;

					dbAccess db = GetComponent<dbAccess> ();
					bgt11.num_coin = bgt11.num_coin - 4;
					
					db.OpenDB ("bugtong.db");
					// The new coin total is written at once, so the spend survives leaving the
					// scene.
					db.BasicQuery ("update player_profile set profile_remain_points = " + bgt11.num_coin + " where profile_id = " + bgt11.profile_id + "");
					db.CloseDB ();
				}
			}
		}
	}
}
