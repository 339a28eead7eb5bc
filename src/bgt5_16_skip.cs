/*
 * Skip button. It draws a random riddle that is neither the current one nor already Deactive for
 * this user. It then replaces the current riddle's score row with an Active row for the new riddle
 * that carries the current timer, and loads the new riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt5_16_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;

	/// <summary>
	/// Holds the drawn id. Stored as a float, a whole value still prints without decimals, so 7
	/// gives "7".
	/// </summary>
	private float bugtong_id;

	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		
		skip ();

	}

	void skip () {
		
		bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);

		dbAccess db = gameObject.GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");

		ArrayList bgt = new ArrayList();
		bgt = db.SingleSelectWhereThree("level"+bgt5_16.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + bgt5_16.level + "_status", "=", "'Deactive'", "bugtong" + bgt5_16.level + "_id", "=", bugtong_id.ToString());

		// Draws again by calling itself, closing the connection first each time.
		if (bugtong_id == bgt5_16.bugtong_id) {
			db.CloseDB();
			skip ();
		} else if (bgt.Count > 0) {
			db.CloseDB();
			skip ();
		} else {

			db.BasicQuery ("delete from level"+bgt5_16.level+"_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+bgt5_16.level+"_id = " + bgt5_16.bugtong_id + ")");
			db.BasicQuery ("insert into level"+bgt5_16.level+"_score(profile_id,bugtong"+bgt5_16.level+"_id,score"+bgt5_16.level+"_time,score"+bgt5_16.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '" + bgt5_16.myTimer.ToString("F0") + "', 'Active')");
			
			db.CloseDB();

			// Scene names are built as "lvl" + level + "_bugtong" + id, for example lvl5_bugtong7.
			Application.LoadLevel ("lvl"+bgt5_16.level+"_bugtong" + bugtong_id);

		}
	}
}
