/*
 * On release, picks a random puzzle for bgt3_28's level that is neither the current one nor
 * already finished by the player, moves the player's score row over to it, and loads its scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_28_skip : MonoBehaviour {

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
		// Picks repeat by recursion until one passes; each rejected try closes the database before
		// calling again.
		bugtong_id = Random.Range (1,btnMaglaro_click.bgtLast);
		dbAccess db = (dbAccess) GetComponent (typeof (dbAccess));
		db.OpenDB ("bugtong.db");
		ArrayList scoreCount = db.SingleSelectWhereThree ("level"+bgt3_28.level+"_score","*", 
			                                              "profile_id", "=", profile_check.user_id.ToString(), 
			                                              "score"+bgt3_28.level+"_status","=","'Deactive'",
														  "bugtong"+bgt3_28.level+"_id", "=", bugtong_id.ToString());
		

		if (bugtong_id == bgt3_28.bugtong_id){
			db.CloseDB ();
			skip();
		}
		else if (scoreCount.Count > 0){
			db.CloseDB ();
			skip();
		}
		else{
			// Deleting the current puzzle's row and inserting an 'Active' row for the new one
			// carries the remaining time over, e.g. 119.6 seconds left starts the next puzzle at
			// "120".
			db.BasicQuery ("delete from level"+bgt3_28.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_28.level+"_id = "+bgt3_28.bugtong_id+")");		
			db.BasicQuery ("insert into level"+bgt3_28.level+"_score(profile_id,bugtong"+bgt3_28.level+"_id,score"+bgt3_28.level+"_time,score"+bgt3_28.level+"_status)" + 
			               "values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_28.myTimer.ToString("F0")+"', 'Active')");	
			db.CloseDB ();
			Application.LoadLevel ("lvl"+bgt3_28.level+"_bugtong"+bugtong_id);

		}
	}
}
