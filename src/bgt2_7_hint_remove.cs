using UnityEngine;

/// <summary>
/// Hint button that, for 4 coins, hides the first letter tile that is still visible.
/// </summary>
public class bgt2_7_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[7];

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void  OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		if (bgt2_7.num_coin >= 4) {
			for (int j=0; j<=ltr_uncheck.Length-1; j++) {
				if (ltr_uncheck [j].renderer.enabled) {
					ltr_uncheck [j].renderer.enabled = false;
					ltr_uncheck [j].collider.enabled = false;

					// Ends the loop so that only one tile is removed and 4 coins are charged per
					// press.
					j=ltr_uncheck.Length-1;
					
					dbAccess dbScript = GetComponent<dbAccess>();
					bgt2_7.num_coin = bgt2_7.num_coin - 4;
					dbScript.OpenDB("bugtong.db"); //i-OpenDB ang database file
					dbScript.BasicQuery("update player_profile set profile_remain_points = "+bgt2_7.num_coin+" where profile_id = "+bgt2_7.profile_id+"");
					dbScript.CloseDB();
				}
			}
		}
	}
}
