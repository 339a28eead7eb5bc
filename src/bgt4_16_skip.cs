/*
 * Skip button: moves the player to another random puzzle not yet 'Deactive', passing on the
 * current remaining time.
 */
using UnityEngine;
using System.Collections;

public class bgt4_16_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	
	float bugtong_id;
	void skip() {
		// Redraws recursively while the id equals the current puzzle or is 'Deactive' for this
		// user. The query runs before the equality test, and the connection is closed before each
		// retry.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		dbAccess sq = GetComponent<dbAccess>();
		sq.OpenDB("bugtong.db");
		ArrayList results = sq.SingleSelectWhereThree("level"+bgt4_16.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
			"score"+bgt4_16.level+"_status", "=", "'Deactive'", "bugtong"+bgt4_16.level+"_id", "=", bugtong_id.ToString());
		if(bugtong_id == bgt4_16.bugtong_id) {
			sq.CloseDB();
			skip();
		}
		else if(results.Count > 0){
			sq.CloseDB();
			skip();
		}
		else {
			// Deletes the current puzzle's score row and adds an 'Active' row for the drawn id
			// with the remaining time, e.g. id 7 loads scene lvl4_bugtong7.
			sq.BasicQuery("delete from level"+bgt4_16.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt4_16.level+"_id = "+bgt4_16.bugtong_id+")");
			sq.BasicQuery("insert into level"+bgt4_16.level+"_score(profile_id,bugtong"+bgt4_16.level+"_id,score"+bgt4_16.level+"_time,score"+bgt4_16.level+"_status)values("+profile_check.user_id+", "
				+bugtong_id+", '"+bgt4_16.myTimer.ToString("F0")+"', 'Active')");
			sq.CloseDB();
			Application.LoadLevel("lvl"+bgt4_16.level+"_bugtong"+bugtong_id);
		}
	}
}
