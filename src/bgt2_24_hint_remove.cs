/*
 * A button that spends 4 coins to hide one letter choice. On release, if bgt2_24.num_coin is at
 * least 4, the first still-visible entry of ltr_uncheck is hidden and made unclickable, the coins
 * drop by 4 and the new total is saved to the profile row.
 */
using UnityEngine;

public class bgt2_24_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	public GameObject[] ltr_uncheck = new GameObject[4];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;

		if (bgt2_24.num_coin >= 4) {
			for (int c=0; c<=ltr_uncheck.Length-1; c++) {
				if (ltr_uncheck [c].renderer.enabled == true) {
					ltr_uncheck [c].renderer.enabled = false;

					ltr_uncheck [c].collider.enabled = false;
					//para isang letter kang i-hihide pag ganyan
					c = ltr_uncheck.Length - 1;
					dbAccess dB = GetComponent<dbAccess> ();
					bgt2_24.num_coin -= 4;

					dB.OpenDB ("bugtong.db");
					dB.BasicQuery ("update player_profile set profile_remain_points = " + bgt2_24.num_coin +
					               " where profile_id = " + bgt2_24.profile_id + "");
					dB.CloseDB ();			
				}
			}
		}
	}
}
