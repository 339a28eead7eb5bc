/*
 * The skip button moves to a random other riddle of this level, carrying over the time left.
 */
using UnityEngine;
using System.Collections;

public class bgt2_27_skip : MonoBehaviour {

	public Texture clicked, unclicked;
	private float bugtong_id;
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}

	void skip() {
		// The draw is an integer from 1 up to, but not including, bgtLast, kept as a float, so 12
		// prints as "12".
		bugtong_id = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		ArrayList deactive = db.SingleSelectWhereThree ("level" + bgt2_27.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + bgt2_27.level + "_status", "=", "'Deactive'", "bugtong" + bgt2_27.level + "_id", "=", bugtong_id.ToString ());

		// Draws again while the pick is the current riddle or one this profile already has as
		// Deactive.
		if (bugtong_id == bgt2_27.bugtong_id) {
			db.CloseDB ();
			skip ();
		} else {
			if (deactive.Count > 0) {
				db.CloseDB ();
				skip ();
			} else {
				// Replaces the current riddle's score row with an Active row for the pick, then
				// loads its scene, for example lvl2_bugtong12.
				db.BasicQuery ("delete from level" + bgt2_27.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt2_27.level + "_id = " + bgt2_27.bugtong_id + ")");
				db.BasicQuery ("insert into level" + bgt2_27.level + "_score(profile_id,bugtong" + bgt2_27.level + "_id,score" + bgt2_27.level + "_time,score" + bgt2_27.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt2_27.myTimer.ToString ("F0") + "', 'Active')");
				db.CloseDB ();
				Application.LoadLevel ("lvl" + bgt2_27.level + "_bugtong" + bugtong_id);
			}
		}
	}
}
