using UnityEngine;
using System.Collections;

/// <summary>
/// Skip button that jumps to a random riddle not yet solved.
/// </summary>
public class bgt11_skip : MonoBehaviour {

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
		// The int Range excludes the upper bound, so ids run from 1 to bgtLast minus 1.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");

		ArrayList inventory1 = db.SingleSelectWhereThree("level"+ bgt11.level +"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt11.level+"_status","=","'Deactive'","bugtong"+bgt11.level+"_id","=",bugtong_id.ToString());
		// Rolls again if the roll is the current riddle or one already solved ('Deactive').
		if(bugtong_id == bgt11.bugtong_id){
			db.CloseDB ();
			skip ();
		}
		else if(inventory1.Count>0){
			db.CloseDB ();
			skip();
		}
		else{

			// Drops the current riddle's row and opens an 'Active' row for the new one. The
			// remaining timer carries over.
			db.BasicQuery("delete from level"+bgt11.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt11.level+"_id = "+bgt11.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt11.level+"_score(profile_id,bugtong"+bgt11.level+"_id,score"+bgt11.level+"_time,score"+bgt11.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt11.myTimer.ToString("F0")+"', 'Active')");
			
			db.CloseDB ();

			Application.LoadLevel("lvl"+bgt11.level+"_bugtong"+bugtong_id);
		}


	}
}
