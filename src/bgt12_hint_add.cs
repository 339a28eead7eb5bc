using UnityEngine;


/// <summary>
/// Hint that fills the first empty slot with its correct letter for 4 coins.
/// </summary>
public class bgt12_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;

	public GameObject[] ltr = new GameObject[3]; //green square
	public GameObject[] ltr_check = new GameObject[3];//hidden letter

	public static string[] hint = new string[3];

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
			for (int i = 0; i <= ltr.Length - 1; i++) {
				if (ltr [i].renderer.material.name.Substring (0, 9) == "empty_box") {
					// ltr_check[i] holds the correct letter for slot i, so the indexes of the two
					// arrays must line up.
					ltr [i].renderer.material = ltr_check [i].renderer.material;
					// The collider is turned off so the slot cannot be emptied, and a wrong answer
					// does not clear it.
					ltr [i].collider.enabled = false;
					// Moves the hidden tile off screen instead of disabling it.
					ltr_check [i].transform.position = new Vector3 (100, 100, 0);
					hint [i] = ltr_check [i].gameObject.name;
					// Ends the loop so only one letter is revealed per press.
					i = ltr.Length - 1;

					dbAccess db = GetComponent<dbAccess> ();
					bgt12.num_coin = bgt12.num_coin - 4;

					db.OpenDB ("bugtong.db");
					db.BasicQuery ("update player_profile set profile_remain_points = " + bgt12.num_coin + " where profile_id = " + bgt12.profile_id + "");
					db.CloseDB ();
				}
			}
			bgt12_ltr_click.counter++;
		}
	}
}
