/*
 * A skip button. It picks a random other id, swaps this profile's score row for the current puzzle
 * for an 'Active' row for the picked id that carries the current seconds left, and loads that
 * puzzle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt2_24_skip : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	float bugtong_id;

	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		
		skip();
	}

	void skip() {
		// Integer Random.Range excludes bgtLast. The result is stored in a float, but its ToString
		// has no decimal part, so 7 gives "7".
		bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);
		
		dbAccess dB = GetComponent<dbAccess> ();
		dB.OpenDB ("bugtong.db");
		ArrayList result;
		
		result = dB.SingleSelectWhereThree ("level" + bgt2_24.level + "_score", "*", "profile_id", "=",
		                                    profile_check.user_id.ToString(), "score" + bgt2_24.level + "_status", 
		                                    "=", "'Deactive'",
		                                    "bugtong" + bgt2_24.level + "_id", "=", bugtong_id.ToString());
		// The lookup above runs before this check. A pick equal to the current id, or one with a
		// 'Deactive' row, closes the database and starts over.
		if(bugtong_id == bgt2_24.bugtong_id) {
			dB.CloseDB ();	
			skip();
		}
		else {
			if (result.Count > 0) {
				dB.CloseDB ();	
				skip ();
			}
			else {
				//i-delete daw muna yung nandun sa score tapos insert na ng bago
				dB.BasicQuery("delete from level" + bgt2_24.level + "_score " +
					"where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt2_24.level + "_id = " +
						bgt2_24.bugtong_id + ")");
				
				dB.BasicQuery ("insert into level" + bgt2_24.level + "_score(" +
				               "profile_id," +
				               "bugtong" + bgt2_24.level + "_id," +
				               "score" + bgt2_24.level + "_time," +
				               "score" + bgt2_24.level + "_status)" +
				               "values(" +
				               profile_check.user_id + ", " +
				               bugtong_id + ", " +
				               "'" + bgt2_24.myTimer.ToString ("F0") + "', 'Active')");
				dB.CloseDB ();
				
				// With level 2 and a pick of 7, this loads the scene "lvl2_bugtong7".
				Application.LoadLevel ("lvl" + bgt2_24.level + "_bugtong" + bugtong_id);
			}
		}
	}
}
