/*
 * Skips riddle 22 by drawing a random riddle id that is neither the current one nor already solved
 * by this profile. It moves this profile's Active score row to that id, keeping the current time,
 * and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt5_22_skip : MonoBehaviour {

	public Texture clicked, unclicked;
	float bugtong_id;

	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp (){
		renderer.material.mainTexture = unclicked;
		skip ();
	}
	
	void skip(){
		// A retry happens if the draw equals the current id or the id already has a Deactive row.
		// Each retry closes the database and recurses with a new draw.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess dbObj = this.GetComponent<dbAccess>();
		dbObj.OpenDB("bugtong.db");
		
		ArrayList cur = dbObj.SingleSelectWhereThree ("level" + bgt5_22.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
		                                              "score"+bgt5_22.level+"_status","=","'Deactive'","bugtong"+bgt5_22.level+"_id","=", bugtong_id.ToString());
		
		//pgchk muna kung ang random na bugtong ay hindi bugtong na nagawa na sa kahit anong level
		if (bugtong_id == bgt5_22.bugtong_id) {
			dbObj.CloseDB ();
			skip ();
		} else if (cur.Count > 0) {
			dbObj.CloseDB ();
			skip ();
		} else {
			// Deletes the current riddle's row and inserts the new one, so the remaining seconds
			// carry over. For example, 62.7 s left is stored as '63'.
			dbObj.BasicQuery ("delete from level"+bgt5_22.level+"_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+bgt5_22.level+"_id = " + bgt5_22.bugtong_id + ")");
			dbObj.BasicQuery ("insert into level"+bgt5_22.level+"_score(profile_id,bugtong"+bgt5_22.level+"_id,score"+bgt5_22.level+"_time,score"+bgt5_22.level+"_status)" +
				"values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt5_22.myTimer.ToString ("F0") + "', 'Active')");
			
			dbObj.CloseDB (); 
			
			// The scene name is built from level and id, for example lvl5_bugtong7 for id 7.
			Application.LoadLevel ("lvl"+bgt5_22.level+"_bugtong" + bugtong_id); 
		}	
	}
}
