/*
 * Skips the current riddle for a random unsolved one. Its score row is replaced by an 'Active' row
 * for the new id, carrying the current remaining time, and that riddle's scene is loaded.
 */
using UnityEngine;
using System.Collections;

public class bgt3_27_skip : MonoBehaviour {

	private float bugtong_id;
	public Texture clicked;
	public Texture unclicked;

	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		skip ();
	}

	void skip(){
		// The upper bound is excluded. The current riddle and any riddle already marked 'Deactive'
		// are rejected, with a reroll by recursion after closing the database.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList final = db.SingleSelectWhereThree("level"+bgt3_27.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt3_27.level+"_status","=","'Deactive'","bugtong"+bgt3_27.level+"_id","=",bugtong_id.ToString());
		
		if(bugtong_id == bgt3_27.bugtong_id || final.Count > 0){
			db.CloseDB();
			skip ();
		}
		else{
			db.BasicQuery("delete from level"+bgt3_27.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_27.level+"_id = "+bgt3_27.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt3_27.level+"_score(profile_id,bugtong"+bgt3_27.level+"_id,score"+bgt3_27.level+"_time,score"+bgt3_27.level+"_status)"
			              +"values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_27.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
			Application.LoadLevel("lvl"+bgt3_27.level+"_bugtong" + bugtong_id);
		}
	}
}
