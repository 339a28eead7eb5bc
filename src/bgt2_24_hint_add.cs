using UnityEngine;

/// <summary>
/// Hint that costs 4 coins and fills the first empty box with its correct letter, locking that box.
/// </summary>
public class bgt2_24_hint_add : MonoBehaviour {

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

	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;

		if (bgt2_24.num_coin >= 4) {
			for (int x=0; x<=ltr.Length-1; x++) {
				// Material names are cut to 9 characters here, so every material name must be at
				// least 9 long.
				if (ltr [x].renderer.material.name.Substring (0, 9) == "empty_box") {
					//ltr check para yung hint lang
					ltr [x].renderer.material = ltr_check [x].renderer.material;
					//close yung collider
					ltr [x].collider.enabled = false;

					//move out sa place niya
					//alien word!
					ltr_check [x].transform.position = new Vector3 (100, 100, 0);

					hint[x] = ltr_check [x].gameObject.name;

					//end loop! since one letter lang naman
					x = ltr.Length - 1;
					dbAccess dB = GetComponent<dbAccess> ();
					bgt2_24.num_coin -= 4;

					dB.OpenDB ("bugtong.db");
					dB.BasicQuery ("update player_profile set profile_remain_points = " + bgt2_24.num_coin +
						" where profile_id = " + bgt2_24.profile_id + "");
					dB.CloseDB ();			
				}		
			}
			
			// Counts even when no box was empty, though the coins are only charged when one is
			// filled.
			bgt2_24_ltr_click.counter++;
		}
	}
}
