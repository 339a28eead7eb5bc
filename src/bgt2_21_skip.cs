/*
 * Skip button: draws a puzzle id that differs from the current one and is not yet 'Deactive' for
 * the user. It replaces the current puzzle's score row with an 'Active' row for the drawn id,
 * keeping the remaining time, and loads that puzzle's scene.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_21_skip : MonoBehaviour {
	public Texture clicked, unclicked;
	private float bugtong_id;
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	void skip(){
		// Integer Random.Range leaves out bgtLast; stored in a float, an id such as 7 prints as
		// "7" in the query and the scene name.
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList result0 = db.SingleSelectWhereThree("level" + bgt2_21.level + "_score","*","profile_id","=",profile_check.user_id.ToString(), "score" + bgt2_21.level + "_status","=","'Deactive'", "bugtong" + bgt2_21.level + "_id","=",bugtong_id.ToString());
		if(bugtong_id == bgt2_21.bugtong_id){
			db.CloseDB();
			skip();
		}else if(result0.Count > 0){
			db.CloseDB ();
			skip();
		}else{
			db.BasicQuery("delete from level"+bgt2_21.level+"_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+bgt2_21.level+"_id = " + bgt2_21.bugtong_id + ")");
			db.BasicQuery("insert into level"+bgt2_21.level+"_score(profile_id,bugtong"+bgt2_21.level+"_id,score"+bgt2_21.level+"_time,score"+bgt2_21.level+"_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt2_21.myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB();
			Application.LoadLevel("lvl"+bgt2_21.level+"_bugtong" + bugtong_id + "");
		}
	}
}
