/*
 * Skip button: picks a random bugtong that is neither the current one nor already Deactive for
 * this user. It swaps the current score row for an Active row with the new id and current timer,
 * then loads that id's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt4_3_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	/// <summary>
	/// Holds an int from Random.Range, which prints without decimals, so names such as
	/// lvl4_bugtong12 form.
	/// </summary>
	float bugtong_id;
	
	void OnMouseDown () {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp () {
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}

	void skip () {
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		ArrayList rand_bgt = dbAccess.SingleSelectWhereThree("level"+bgt4_3.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),
			"score"+bgt4_3.level+"_status","=","'Deactive'","bugtong"+bgt4_3.level+"_id","=",bugtong_id.ToString());
		//END OF CHECKER

		
		if(bugtong_id ==bgt4_3.bugtong_id){ //IF SAME, RANDOM AGAIN
			// Closes the connection before retrying, since each call to skip opens its own.
			dbAccess.CloseDB();
			skip ();
		}
		else if(rand_bgt.Count>0){
			dbAccess.CloseDB();
			skip();
		}
		else{
			// Removes the current bugtong's row, then adds the new one with the remaining seconds
			// so the new scene resumes this countdown.
			dbAccess.BasicQuery("delete from level"+bgt4_3.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt4_3.level+"_id = "+bgt4_3.bugtong_id+")");
			dbAccess.BasicQuery("insert into level"+bgt4_3.level+"_score(profile_id,bugtong"+bgt4_3.level+"_id,score"+bgt4_3.level+"_time,score"+bgt4_3.level+"_status)"+
			"values("+profile_check.user_id+", "+bugtong_id+", '"+bgt4_3.myTimer.ToString("F0")+"', 'Active')");
			dbAccess.CloseDB();
			Application.LoadLevel("lvl"+bgt4_3.level+"_bugtong"+bugtong_id);
		}
	}
}
