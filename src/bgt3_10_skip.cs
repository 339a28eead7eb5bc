/*
 * A skip button. It draws a riddle id from 1 to bgtLast minus 1 and draws again when the id equals
 * the current riddle or one already Deactive for the user. It then swaps the current score row for
 * an Active row of the new id that holds the remaining time, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_10_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown () {
		renderer.material.mainTexture = clicked; 	
	}
	
	void OnMouseUp () {
		renderer.material.mainTexture = unclicked;
		skip();
	}
	
	void skip () {
		bugtong_id = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList arrList = db.SingleSelectWhereThree("level"+bgt3_10.level+"_score","*","profile_id", "=", profile_check.user_id.ToString(), "score"+bgt3_10.level+"_status", "=", "'Deactive'", "bugtong"+bgt3_10.level+"_id", "=", bugtong_id.ToString());
		if (bugtong_id == bgt3_10.bugtong_id){
			db.CloseDB();
			skip();
		}else if(arrList.Count > 0){
			db.CloseDB();
			skip();
		}else{
			db.BasicQuery("delete from level"+bgt3_10.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_10.level+"_id = "+bgt3_10.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt3_10.level+"_score(profile_id,bugtong"+bgt3_10.level+"_id,score"+bgt3_10.level+"_time,score"+bgt3_10.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_10.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
			// The scene name is lvl plus the level plus _bugtong plus the id; for example, id 7
			// gives lvl3_bugtong7.
			Application.LoadLevel("lvl"+bgt3_10.level+"_bugtong"+bugtong_id);
		}
	}
}
