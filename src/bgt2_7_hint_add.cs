using UnityEngine;

/// <summary>
/// Hint button. For 4 coins, it fills the first empty box with its correct letter and locks that
/// box.
/// </summary>
public class bgt2_7_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] ltr_check = new GameObject[7];

	/// <summary>
	/// Stores the name of the letter object given by each hint, indexed by box.
	/// </summary>
	public static string[] hint = new string[7];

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

		// The check requires at least 4 coins, so the coin balance never goes below zero here.
		if (bgt2_7.num_coin >= 4) {
			for (int j=0; j<=ltr.Length-1; j++) {
				if (ltr [j].renderer.material.name.Substring (0, 9) == "empty_box") {
					ltr [j].renderer.material = ltr_check [j].renderer.material;
					// Turning off the collider marks the box as hint-filled, so the reset for a
					// wrong answer leaves it alone.
					ltr [j].collider.enabled = false;
					ltr_check [j].transform.position = new Vector3 (100, 100, 0);

					hint [j] = ltr_check [j].gameObject.name;

					// Setting j to the last index ends the loop after one box, so each press fills
					// one box and charges once.
					j=ltr.Length-1;
					
					dbAccess dbScript = GetComponent<dbAccess>();
					bgt2_7.num_coin = bgt2_7.num_coin - 4;
					dbScript.OpenDB("bugtong.db"); //i-OpenDB ang database file
					dbScript.BasicQuery("update player_profile set profile_remain_points = "+bgt2_7.num_coin+" where profile_id = "+bgt2_7.profile_id+"");
					dbScript.CloseDB();
				}
			}

			bgt2_7_ltr_click.counter++;
		}
	}
}
