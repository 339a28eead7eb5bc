/*
 * On release, draws random puzzle ids until one differs from the current puzzle and is not
 * 'Deactive' for the profile. It then replaces the current puzzle's score row with an 'Active' row
 * for the new id, carrying over the remaining seconds, and loads that puzzle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt5_3_skip : MonoBehaviour {
	public Texture clicked,unclicked;
	private float bugtong_id;
	void OnMouseDown () {
		gameObject.renderer.material.mainTexture =clicked;
		
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture =unclicked;
		skip ();
	}
	void skip(){
		// Random.Range with int bounds yields 1 to bgtLast - 1; the value is kept as a float and
		// converted to text for the SQL and the scene name.
		bugtong_id = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		ArrayList results = db.SingleSelectWhereThree ("level"+bgt5_3.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score"+bgt5_3.level+"_status", "=", "'Deactive'","bugtong"+bgt5_3.level+"_id", "=", bugtong_id.ToString ());
		// The lookup runs before this check, so each redraw closes the connection before it
		// recurses.
		if (bugtong_id == bgt5_3.bugtong_id) {
			db.CloseDB ();
			skip ();
		} else if (results.Count>0) {
			db.CloseDB ();
			skip();
		} else {
			db.BasicQuery ("delete from level"+bgt5_3.level+"_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+bgt5_3.level+"_id = " + bgt5_3.bugtong_id + ")");
			db.BasicQuery ("insert into level"+bgt5_3.level+"_score(profile_id,bugtong"+bgt5_3.level+"_id,score"+bgt5_3.level+"_time,score"+bgt5_3.level+"_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt5_3.myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB ();
			Application.LoadLevel ("lvl" + bgt5_3.level+"_bugtong"+bugtong_id);
		}
	}
}
