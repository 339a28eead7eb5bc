/*
 * Moves to a random unsolved riddle. skip draws an id and draws again when the id is the current
 * riddle or already Deactive. It then replaces the current score row with an Active row for the
 * new id that carries the remaining time, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt4_8_skip : MonoBehaviour {
 	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		skip();
	}
	
	void skip(){
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
				
		db.OpenDB("bugtong.db");
		ArrayList dataList = db.SingleSelectWhereThree("level" +bgt4_8.level+ "_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
			"score" +bgt4_8.level+ "_status", "=", "'Deactive'",
			"bugtong" +bgt4_8.level+ "_id","=",bugtong_id.ToString());
			
		// Each branch that draws again closes the connection first, because the retry opens a new
		// one.
		if(bugtong_id == bgt4_8.bugtong_id){
			db.CloseDB();
			skip();
		}else if(dataList.Count > 0){
			db.CloseDB();
			skip();
		}else{
			// The insert gives the new scene's Start a score row to read its timer from.
			db.BasicQuery("delete from level"+bgt4_8.level+"_score where (profile_id = " +profile_check.user_id+ ") and (bugtong" +bgt4_8.level+ "_id = " +bgt4_8.bugtong_id+ ")");
			db.BasicQuery("insert into level"+bgt4_8.level+"_score(profile_id,bugtong"+bgt4_8.level+"_id,score"+bgt4_8.level+"_time,score"+bgt4_8.level+"_status)values(" +profile_check.user_id+ ", " +bugtong_id+ ", '" +bgt4_8.myTimer.ToString("F0")+ "', 'Active')");
					db.CloseDB();
			
			
			Application.LoadLevel("lvl"+bgt4_8.level+"_bugtong"+bugtong_id);
			
		}
		
	}
}
