using UnityEngine;

/// <summary>
/// Hint button: for 4 coins, fills the first empty box with its correct letter and locks it.
/// </summary>
public class bgt3_23_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] ltr_check = new GameObject[7];
	public static string[] hint = new string[7];
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		// Coins are checked before the loop, so a press with no empty box costs nothing.
		if (bgt3_23.num_coin >= 4){
			for (int a = 0; a <= ltr.Length-1; a++){
				if (ltr[a].renderer.material.name.Substring(0, 9) =="empty_box"){
					ltr[a].renderer.material = ltr_check[a].renderer.material;
					// A locked box is not cleared by the wrong-answer reset in bgt3_23.
					ltr[a].collider.enabled = false;
					// The matching correct tile is moved off screen so it cannot be placed twice.
					ltr_check[a].transform.position = new Vector3(100,100,0);
					hint[a] = ltr_check[a].gameObject.name;
					a = ltr.Length-1;
					dbAccess db = (dbAccess) GetComponent (typeof (dbAccess));
					bgt3_23.num_coin = bgt3_23.num_coin - 4 ;
					db.OpenDB ("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_23.num_coin+" where profile_id = "+bgt3_23.profile_id+"");
					db.CloseDB();
				}
			}
			// Counts up even when no box was filled, and without the cap of 4.
			bgt3_23_ltr_click.counter++;

		}
	}
}
