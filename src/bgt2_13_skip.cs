/*
 * Skip button: it draws random puzzle ids until one differs from the current puzzle and has no
 * Deactive row for this profile. It then deletes the current puzzle's score row, creates an Active
 * row for the new id carrying the remaining time, and loads that scene, for example lvl2_bugtong7
 * for level 2 and id 7.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_13_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	/// <summary>
	/// Holds the int drawn by Random.Range; as a float it still prints as a whole number such as 7
	/// in the queries and the scene name.
	/// </summary>
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture=clicked;
		
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture=unclicked;
		
		skip();
	}
	
	void skip(){
		
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		
		dbAccess dbAccess = GetComponent<dbAccess>();
			
		dbAccess.OpenDB("bugtong.db");
		
		ArrayList dbtext = dbAccess.SingleSelectWhereThree("level" + bgt2_13.level + "_score" , "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + bgt2_13.level + "_status", 
			"=", "'Deactive'", "bugtong" + bgt2_13.level + "_id", "=", bugtong_id.ToString()); //selecting query
			
		// For the same puzzle or an already solved one, the database is closed and another id is
		// drawn.
		if(bugtong_id == bgt2_13.bugtong_id){
			dbAccess.CloseDB();
			skip();
		}else if(dbtext.Count > 0){
			dbAccess.CloseDB();
			skip();
		}else{
			
			dbAccess.BasicQuery("delete from level" + bgt2_13.level + "_score where (profile_id = " + profile_check.user_id + ") and" +
			" (bugtong"+ bgt2_13.level +"_id = " + bgt2_13.bugtong_id + ")"); 
			
			dbAccess.BasicQuery("insert into level" +  bgt2_13.level + "_score(profile_id,bugtong" + bgt2_13.level + "_id" + 
			                    ",score" + bgt2_13.level + "_time,score" + bgt2_13.level + "_status)" + 
			                    "values(" + profile_check.user_id + ", " + bugtong_id + 
			                    ", '" + bgt2_13.myTimer.ToString("F0") + "', 'Active')"); 
		
			dbAccess.CloseDB();
			
			Application.LoadLevel("lvl"+ bgt2_13.level +"_bugtong"+ bugtong_id);
		}
		
	}
}
