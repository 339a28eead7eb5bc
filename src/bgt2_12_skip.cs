/*
 * Picks a different random riddle of the current level and moves the player to it. It redraws
 * while the pick is the current riddle or one already marked 'Deactive'. It then replaces the
 * current riddle's score row with an 'Active' row for the new riddle, carrying the remaining time,
 * and loads that scene.
 */
using UnityEngine;
using System.Collections;

public class bgt2_12_skip : MonoBehaviour {
	
	public Texture clicked, unclicked;
	private float bugtong_id;
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		skip();
	}
	
	void skip(){
		// With integer bounds, Unity's Random.Range excludes the upper bound, so the ids run from
		// 1 to bgtLast - 1.
		bugtong_id = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList a = db.SingleSelectWhereThree("level" + bgt2_12.level + "_score", "*","profile_id", "=",profile_check.user_id.ToString(),"score" + bgt2_12.level + "_status", "=","'Deactive'", "bugtong" + bgt2_12.level + "_id", "=",bugtong_id.ToString());
				
		// A rejected pick closes the database before the recursive call, which opens it again.
		if(bugtong_id == bgt2_12.bugtong_id){
			db.CloseDB();
			skip();
		}
		else if(a.Count > 0){
			db.CloseDB();
			skip();
		}
		else{
			
			// The delete targets the current riddle's row, bgt2_12.bugtong_id, not the new pick.
			db.BasicQuery ("delete from level" + bgt2_12.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt2_12.level + "_id = " + bgt2_12.bugtong_id + ")");
			db.BasicQuery("insert into level" + bgt2_12.level + "_score(profile_id,bugtong" + bgt2_12.level + "_id,score" + bgt2_12.level + "_time,score" + bgt2_12.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt2_12.myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB();			
			Application.LoadLevel ("lvl" + bgt2_12.level + "_bugtong" + bugtong_id);
		}
	}
}
