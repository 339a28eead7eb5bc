using UnityEngine;
using System.Collections;

public class bgt3_23_skip : MonoBehaviour {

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

	/// <summary>
	/// Same skip as for riddle 29, reading the state of bgt3_23.
	/// </summary>
	void skip(){
		// Ids run from 1 to bgtLast - 1; the upper bound is excluded.
		bugtong_id = Random.Range (1,btnMaglaro_click.bgtLast);
		dbAccess db = (dbAccess) GetComponent (typeof (dbAccess));
		db.OpenDB ("bugtong.db");
		ArrayList scoreCount = db.SingleSelectWhereThree ("level"+bgt3_23.level+"_score","*", 
			                                              "profile_id", "=", profile_check.user_id.ToString(), 
			                                              "score"+bgt3_23.level+"_status","=","'Deactive'",
			                                              "bugtong"+bgt3_23.level+"_id", "=", bugtong_id.ToString());
		

		// Recursion never ends if all other riddles are solved.
		if (bugtong_id == bgt3_23.bugtong_id){
			db.CloseDB ();
			skip();
		}
		else if (scoreCount.Count > 0){
			db.CloseDB ();
			skip();
		}
		else{
			// Deleting the current row drops this riddle's stored time and status.
			db.BasicQuery ("delete from level"+bgt3_23.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_23.level+"_id = "+bgt3_23.bugtong_id+")");		
			db.BasicQuery ("insert into level"+bgt3_23.level+"_score(profile_id,bugtong"+bgt3_23.level+"_id,score"+bgt3_23.level+"_time,score"+bgt3_23.level+"_status)" + 
			               "values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_23.myTimer.ToString("F0")+"', 'Active')");	
			db.CloseDB ();
			Application.LoadLevel ("lvl"+bgt3_23.level+"_bugtong"+bugtong_id);
		}
	}
}
