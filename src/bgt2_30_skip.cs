/*
 * Swaps the current puzzle for a random other one. It deletes the profile's score row for the
 * current id, inserts an 'Active' row for the new id holding the remaining time, and loads that
 * id's scene.
 */
using System.Collections;
using System;
using Mono.Data.SqliteClient;
public class bgt2_30_skip : UnityEngine.MonoBehaviour {
	public UnityEngine.Texture clicked;
	public UnityEngine.Texture unclicked;
    float bugtong_id;

	void OnMouseDown() {
		this.gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp() {
		this.gameObject.renderer.material.mainTexture = unclicked;

		skip ();
	}
	
	void skip() {
		// Same integer range as bgt2_30.rand; the float holds a whole number, so ToString gives
		// "7" for 7, as used in the query and the scene name "lvl2_bugtong7".
		bugtong_id = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);

		dbAccess db1 = GetComponent<dbAccess>();
		db1.OpenDB("bugtong.db");
		
		ArrayList listt = db1.SingleSelectWhereThree("level" + bgt2_30.level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt2_30.level+"_status","=","'Deactive'","bugtong"+bgt2_30.level+"_id","=",bugtong_id.ToString());
		
		// Closes the database and draws again, recursively, when the id is the current puzzle or
		// already has a 'Deactive' row.
		if (bugtong_id == bgt2_30.bugtong_id) {
			db1.CloseDB();
			skip();
		}
		else if (listt.Count > 0) {
			db1.CloseDB ();
			skip();
		}else {
			// The current row is deleted before the insert, so the new row carries bgt2_30.myTimer
			// to the chosen puzzle.
			db1.BasicQuery("delete from level"+ bgt2_30.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+bgt2_30.level + "_id = " + bgt2_30.bugtong_id + ")");
			db1.BasicQuery("insert into level"+bgt2_30.level+"_score(profile_id,bugtong"+bgt2_30.level+"_id,score"+bgt2_30.level+"_time,score"+bgt2_30.level+"_status)values("+profile_check.user_id+", "+ bugtong_id+", '" + bgt2_30.myTimer.ToString ("F0") + "', 'Active')");

			db1.CloseDB();
			UnityEngine.Application.LoadLevel("lvl"+bgt2_30.level+"_bugtong"+bugtong_id);
		}
	}
}
