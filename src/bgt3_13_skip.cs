/*
 * Skip button. It picks a random other puzzle that this player has not marked 'Deactive', replaces
 * the current puzzle's score row with one for the new id carrying the time left, and loads that
 * puzzle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_13_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	void OnMouseDown(){
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		this.gameObject.renderer.material.mainTexture = unclicked;
		
		skip();
	}
	
	void skip(){
		// The int draw is kept in a float, and ToString still gives plain digits, so id 7 loads
		// the scene lvl3_bugtong7.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList array = db.SingleSelectWhereThree("level"+bgt3_13.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt3_13.level+"_status","=","'Deactive'","bugtong"+bgt3_13.level+"_id","=",bugtong_id.ToString());
		
		// The database is closed before every retry because each recursive call opens it again.
		if(bugtong_id == bgt3_13.bugtong_id){
			db.CloseDB();
			skip();
		}else{
			
			if(array.Count > 0){
				db.CloseDB();
				skip();
			}else{
				// Deletes before inserting, so the player keeps only one score row, for the new
				// puzzle.
				db.BasicQuery("delete from level"+bgt3_13.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_13.level+"_id = "+bgt3_13.bugtong_id+")");
				db.BasicQuery("insert into level"+bgt3_13.level+"_score(profile_id,bugtong"+bgt3_13.level+"_id,score"+bgt3_13.level+"_time,score"+bgt3_13.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_13.myTimer.ToString("F0")+"', 'Active')");
				db.CloseDB();
				 Application.LoadLevel("lvl"+bgt3_13.level+"_bugtong"+bugtong_id);
			}
          }
	}
}
