using UnityEngine;
using System.Collections;

/// <summary>
/// Skip button. It moves the player to a random riddle that is unsolved and different from this
/// one.
/// </summary>
public class bgt2_7_skip : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	void  OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}

	void skip() {
		// The value is a float field but is set from the int overload of Random.Range, so it holds
		// a whole number from 1 to bgtLast − 1. That keeps its string form free of decimals in the
		// query and the scene name.
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		dbAccess dbscript = GetComponent<dbAccess>();
		dbscript.OpenDB("bugtong.db");

		ArrayList query_skip = dbscript.SingleSelectWhereThree("level"+bgt2_7.level+"_score","*","profile_id","=",profile_check.user_id.ToString()
		                                                       ,"score"+bgt2_7.level+"_status","=","'Deactive'","bugtong"+bgt2_7.level+"_id","="
		                                                       ,bugtong_id.ToString());

		// The database is closed before each retry, so every recursive call opens its own
		// connection.
		if (bugtong_id == bgt2_7.bugtong_id) {
			dbscript.CloseDB();
			skip();
		}
		else if(query_skip.Count > 0) {
			dbscript.CloseDB();
			skip();
		}
		else {
			// Replaces this riddle's score row with one for the new riddle, carrying the current
			// remaining time over.
			dbscript.BasicQuery("delete from level"+bgt2_7.level+"_score where (profile_id = "+profile_check.user_id
			                    +") and (bugtong"+bgt2_7.level+"_id = "+bgt2_7.bugtong_id+")"); 
			dbscript.BasicQuery("insert into level"+bgt2_7.level+"_score(profile_id,bugtong"+bgt2_7.level+"_id,score"+bgt2_7.level
			                    +"_time,score"+bgt2_7.level+"_status)"+"values("+profile_check.user_id+", "+bugtong_id+", '"+bgt2_7.myTimer.ToString("F0")+"', 'Active')");
			dbscript.CloseDB();

			// The scene name must follow the pattern lvl{level}_bugtong{id}.
			Application.LoadLevel("lvl"+bgt2_7.level+"_bugtong"+bugtong_id);
		}
	}

}
