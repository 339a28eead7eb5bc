/*
 * Moves the player to a different riddle of the same level, replacing the current score row with a
 * new Active one.
 */
using UnityEngine;
using System.Collections;

public class bgt9_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;

	private float bugtong_id;
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		
		skip();
	}
	
	void skip(){
		// Redraws by recursion while the id equals the current riddle or already has a Deactive
		// row; the row lookup runs before the equality test on every draw.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess myDB = GetComponent<dbAccess>();
		myDB.OpenDB("bugtong.db");				
		ArrayList rs = myDB.SingleSelectWhereThree("level"+bgt9.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt9.level+"_status","=","'Deactive'","bugtong"+bgt9.level+"_id","=",bugtong_id.ToString());
		
		if (bugtong_id == bgt9.bugtong_id) {
			myDB.CloseDB();
			skip();
		} else if (rs.Count > 0) {
			myDB.CloseDB();
			skip();
		} else {
			myDB.BasicQuery("delete from level"+bgt9.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt9.level+"_id = "+bgt9.bugtong_id+")");
			myDB.BasicQuery("insert into level"+bgt9.level+"_score(profile_id,bugtong"+bgt9.level+"_id,score"+bgt9.level+"_time,score"+bgt9.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt9.myTimer.ToString("F0")+"', 'Active')");
			myDB.CloseDB();
			
			// Scene names join lvl, the level, _bugtong and the id: level 2 and id 7 load
			// lvl2_bugtong7, since a whole float prints without decimals.
			Application.LoadLevel("lvl"+bgt9.level+"_bugtong"+bugtong_id);
		}
	}
}
