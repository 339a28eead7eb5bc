using UnityEngine;
using System.Collections;

/// <summary>
/// Skip button that jumps to a random riddle not yet solved.
/// </summary>
public class bgt12_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		skip ();
	}
	
	void skip(){
		// The upper bound is excluded, so ids run from 1 to bgtLast minus 1.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		
		ArrayList inventory1 = db.SingleSelectWhereThree("level"+ bgt12.level +"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt12.level+"_status","=","'Deactive'","bugtong"+bgt12.level+"_id","=",bugtong_id.ToString());
		// Rolls again on the current riddle or on one whose row is 'Deactive' (solved).
		if(bugtong_id == bgt12.bugtong_id){
			db.CloseDB ();
			skip ();
		}
		else if(inventory1.Count>0){
			db.CloseDB ();
			skip();
		}
		else{
			
			// Replaces the current riddle's score row with an 'Active' row for the new one. The
			// remaining timer carries over.
			db.BasicQuery("delete from level"+bgt12.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt12.level+"_id = "+bgt12.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt12.level+"_score(profile_id,bugtong"+bgt12.level+"_id,score"+bgt12.level+"_time,score"+bgt12.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt12.myTimer.ToString("F0")+"', 'Active')");
			
			db.CloseDB ();
			
			Application.LoadLevel("lvl"+bgt12.level+"_bugtong"+bugtong_id);
		}
		
		
	}
}
