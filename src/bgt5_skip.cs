/*
 * When pressed, draws a random riddle id that is neither bgt5.bugtong_id nor 'Deactive' for this
 * profile. It then replaces the current riddle's score row with an 'Active' row for the new id
 * that carries the remaining time, and loads scene "lvl{level}_bugtong{id}".
 */
using UnityEngine;
using System.Collections;

public class bgt5_skip : MonoBehaviour
{
	/// <summary>
	/// Holds a whole number from the int Random.Range overload; as a float it prints without
	/// decimals, such as 7, in the query and the scene name.
	/// </summary>
	float bugtong_id;
	
	public Texture clicked, unclicked;

	void OnMouseDown() {			 		
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp() {						
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	
	void skip() {
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);	
		dbAccess db2 = GetComponent<dbAccess>();
		db2.OpenDB("bugtong.db");
			
		ArrayList rowList2 = db2.SingleSelectWhereThree("level" + bgt5.level + "_score", "*","profile_id", "=",profile_check.user_id.ToString(), "score" + bgt5.level + "_status", "=", "'Deactive'", "bugtong" + bgt5.level + "_id", "=",bugtong_id.ToString());
		
		// Each redraw closes the database first, because the recursive call opens it again.
		if (bugtong_id == bgt5.bugtong_id) {
			db2.CloseDB();
			skip();
		}
		else if (rowList2.Count > 0) {	
			db2.CloseDB();
			skip();
		}
		else {
			db2.BasicQuery("delete from level" + bgt5.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt5.level + "_id = " + bgt5.bugtong_id + ")");
			db2.BasicQuery("insert into level" + bgt5.level + "_score(profile_id," + "bugtong" + bgt5.level + "_id," + "score" + bgt5.level + "_time," + "score" + bgt5.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id
			           + ", " + "'" + bgt5.myTimer.ToString("F0") + "', " + "'Active')");
		db2.CloseDB();		
		Application.LoadLevel("lvl" + bgt5.level + "_bugtong" + bugtong_id);
		}
	}
}
