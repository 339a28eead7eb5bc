/*
 * Swaps bgt2_3's puzzle for another random id. The current score row is deleted, a new 'Active'
 * row is inserted with the remaining time, and the scene for the new id is loaded.
 */
using System.Collections;
using System;
using Mono.Data.SqliteClient;
public class bgt2_3_skip : UnityEngine.MonoBehaviour {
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
		// Uses the same integer range as bgt2_3.rand, stored as a float whose ToString has no
		// decimals, for example "12".
		bugtong_id = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);

		dbAccess db1 = GetComponent<dbAccess>();
		db1.OpenDB("bugtong.db");
		
		ArrayList listt = db1.SingleSelectWhereThree("level" + bgt2_3.level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt2_3.level+"_status","=","'Deactive'","bugtong"+bgt2_3.level+"_id","=",bugtong_id.ToString());
		
		// Draws again, recursively and after closing the database, when the id is the current one
		// or has a 'Deactive' row for this profile.
		if (bugtong_id == bgt2_3.bugtong_id) {
			db1.CloseDB();
			skip();
		}
		else if (listt.Count > 0) {
			db1.CloseDB ();
			skip();
		}else {
			// Removes the current puzzle's row so it is no longer pending, then inserts the chosen
			// one, and the remaining time carries over through bgt2_3.myTimer.
			db1.BasicQuery("delete from level"+ bgt2_3.level +"_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+bgt2_3.level + "_id = " + bgt2_3.bugtong_id + ")");
			db1.BasicQuery("insert into level"+bgt2_3.level+"_score(profile_id,bugtong"+bgt2_3.level+"_id,score"+bgt2_3.level+"_time,score"+bgt2_3.level+"_status)values("+profile_check.user_id+", "+ bugtong_id+", '" + bgt2_3.myTimer.ToString ("F0") + "', 'Active')");

			db1.CloseDB();
			UnityEngine.Application.LoadLevel("lvl"+bgt2_3.level+"_bugtong"+bugtong_id);
		}
	}
}
