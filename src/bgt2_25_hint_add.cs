using UnityEngine;

/// <summary>
/// Hint for riddle 25: for 4 coins fills the first empty box of eight with its letter from
/// ltr_check.
/// </summary>
public class bgt2_25_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];
	
	/// <summary>
	/// The index matches the box index, so the name of each revealed choice is stored by position.
	/// </summary>
	public static string[] hint = new string[8];
	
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
		
		if (bgt2_25.num_coin >= 4) {
			for (int x=0; x<=ltr.Length-1; x++) {
				// Relies on all box material names being at least 9 characters.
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
					// The coin count is lowered before it is written, so the database always gets
					// the spent total.
					bgt2_25.num_coin -= 4;
					
					dB.OpenDB ("bugtong.db");
					dB.BasicQuery ("update player_profile set profile_remain_points = " + bgt2_25.num_coin +
					               " where profile_id = " + bgt2_25.profile_id + "");
					dB.CloseDB ();			
				}		
			}
			
			// Counts each paid click, but for bgt2_25_ltr_click, whose code is not in this file.
			bgt2_25_ltr_click.counter++;
		}
	}
}
