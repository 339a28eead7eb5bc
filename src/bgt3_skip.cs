/*
 * Works as the skip button. It draws a random puzzle number and draws again while the number
 * equals the current puzzle or this profile has already solved it. It then swaps the current score
 * row for an 'Active' row on the new puzzle, carrying the current time, and loads that puzzle's
 * scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;

	void OnMouseDown() {
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		skip ();
	}

	void skip(){
		// Range gets integer arguments, so the result is 1 to bgtLast - 1, stored in a float.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList check = db.SingleSelectWhereThree("level"+bgt3.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+bgt3.level+"_status", "=", "'Deactive'", "bugtong"+bgt3.level+"_id", "=",bugtong_id.ToString());
		if (bugtong_id == bgt3.bugtong_id) {
			db.CloseDB();
			skip ();
		} else if (check.Count > 0) {
			db.CloseDB();
			skip ();
		} else {
			db.BasicQuery ("delete from level"+bgt3.level+"_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+bgt3.level+"_id = " + bgt3.bugtong_id + ")");
			db.BasicQuery ("insert into level"+bgt3.level+"_score(profile_id,bugtong"+bgt3.level+"_id,score"+bgt3.level+"_time,score"+bgt3.level+"_status)" + 
			               "values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt3.myTimer.ToString ("F0") + "', 'Active')");
			db.CloseDB();
			// For example, level 1 and puzzle 7 load the scene lvl1_bugtong7.
			Application.LoadLevel("lvl"+bgt3.level+"_bugtong"+bugtong_id);
		}
	}
}
