/*
 * Skip button that swaps the current riddle for a random one. It draws ids until one differs from
 * bgt5_9.bugtong_id and is not 'Deactive' for the profile. Then it replaces the current score row
 * with an 'Active' row for the new id that carries the remaining time, and opens that riddle's
 * scene.
 */
using UnityEngine;
using System.Collections;

public class bgt5_9_skip : MonoBehaviour {
	
	public Texture clicked,unclicked;

	float bugtong_id;

	
	void OnMouseDown () {
		
		gameObject.renderer.material.mainTexture = clicked;
		
	}
	
	void OnMouseUp () {
		
		gameObject.renderer.material.mainTexture = unclicked;
		
		skip();
		
	}
	
	private void skip(){
		bugtong_id =  Random.Range (1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList qry = db.SingleSelectWhereThree ("level"+bgt5_9.level+"_score", "*", "profile_id" , "=", profile_check.user_id.ToString(),"score"+bgt5_9.level+"_status", "=", "\'Deactive\'", "bugtong"+bgt5_9.level+"_id" , "=", bugtong_id.ToString());

		// The database is closed before each retry because the recursive call opens it again.
		if(bugtong_id == bgt5_9.bugtong_id)
		{
			db.CloseDB ();
			skip();
		}
		else if(qry.Count > 0)
		{
			db.CloseDB ();
			skip();
		}	
		else{

			db.BasicQuery ("delete from level"+bgt5_9.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_9.level+"_id = "+bgt5_9.bugtong_id+")");
			db.BasicQuery ("insert into level"+bgt5_9.level+"_score(profile_id,bugtong"+bgt5_9.level+"_id,score"+bgt5_9.level+"_time,score"+bgt5_9.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", \'"+bgt5_9.myTimer.ToString("F0")+"\', 'Active')");
			db.CloseDB ();
			// For example, level 5 and id 12 load "lvl5_bugtong12".
			Application.LoadLevel("lvl"+bgt5_9.level+"_bugtong"+bugtong_id);
		}

		

	}
	
}
