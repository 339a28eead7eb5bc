/*
 * A skip button. It draws a random riddle that is neither the current one nor Deactive for this
 * user. It then deletes the current riddle's score row and inserts an Active row for the drawn
 * riddle with the current remaining time. Finally it loads that riddle's scene, such as
 * lvl4_bugtong7.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt4_24_skip : MonoBehaviour {
	
	public Texture clicked, unclicked;
	/// <summary>
	/// Holds the int drawn by Random.Range. A whole-number float prints without decimals, so the
	/// scene name and the query get "7", not "7.0".
	/// </summary>
	private float bugtong_id;
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	
	void skip() {
		// With int bounds the upper one is excluded, so bgtLast 51 yields 1 to 50.
		bugtong_id = Random.Range (1 , btnMaglaro_click.bgtLast);
		dbAccess dba = GetComponent<dbAccess>();
		dba.OpenDB("bugtong.db");
		ArrayList check = dba.SingleSelectWhereThree("level" + bgt4_24.level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score" + bgt4_24.level + "_status","=","'Deactive'","bugtong" + bgt4_24.level + "_id","=",bugtong_id.ToString());
		
		// The lookup runs before this check. The database is closed before each retry, and each
		// recursive call opens it again.
		if (bugtong_id == bgt4_24.bugtong_id) {
			dba.CloseDB();
			skip();
		}
		else {
			if (check.Count > 0) {
				dba.CloseDB();
				skip();
			}
			else {
				dba.BasicQuery ("delete from level" + bgt4_24.level + "_score where (profile_id = "+ profile_check.user_id +") and (bugtong"+ bgt4_24.level +"_id = "+ bgt4_24.bugtong_id +")");
				dba.BasicQuery ("insert into level" + bgt4_24.level + "_score(profile_id,bugtong" + bgt4_24.level + "_id,score" + bgt4_24.level + "_time,score" + bgt4_24.level + "_status)values("+ profile_check.user_id +", "+ bugtong_id +", '"+ bgt4_24.myTimer.ToString ("F0") +"', 'Active')");
				dba.CloseDB();
				Application.LoadLevel("lvl" + bgt4_24.level + "_bugtong" + bugtong_id);
			}
		}
	}
}
