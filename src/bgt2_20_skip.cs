/*
 * Skip button: it picks a random puzzle id other than the current one and not already solved by
 * this profile, deletes the current puzzle's score row and inserts an 'Active' row for the pick
 * with the current time. It then loads the scene for the pick.
 */
using UnityEngine;
using System.Collections;

public class bgt2_20_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	void OnMouseDown(){	
		renderer.material.mainTexture = clicked;	
	}
	
	void OnMouseUp(){	
		renderer.material.mainTexture = unclicked;
		skip();	
	}
	void skip(){
		// The int overload is used, so the value is a whole number from 1 to bgtLast-1; it prints
		// without decimals, such as "7".
		bugtong_id = Random.Range(1, (btnMaglaro_click.bgtLast));
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList dbArray = db.SingleSelectWhereThree(("level" + bgt2_20.level + "_score"), "*", "profile_id", "=", profile_check.user_id.ToString(), ("score" + bgt2_20.level + "_status"), "=", "'Deactive'", ("bugtong" + bgt2_20.level + "_id"), "=", bugtong_id.ToString());
		// The database is closed before each retry, and every recursive call opens it again.
		if(bugtong_id == bgt2_20.bugtong_id){
			db.CloseDB ();
			skip();
		}else if(dbArray.Count > 0){
			db.CloseDB ();
			skip();
		
		}else{
			db.BasicQuery("delete from level" + bgt2_20.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt2_20.level + "_id = " + bgt2_20.bugtong_id + ")");
			db.BasicQuery("insert into level" + bgt2_20.level + "_score(profile_id,bugtong" + bgt2_20.level + "_id,score" + bgt2_20.level + "_time,score" + bgt2_20.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt2_20.myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB ();
			// With level 2 and id 7 this loads "lvl2_bugtong7".
			Application.LoadLevel("lvl" + bgt2_20.level + "_bugtong" + bugtong_id);
		}
	}
}
