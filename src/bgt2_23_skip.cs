/*
 * Skips to another riddle. It draws a random id and redraws while the id equals bgt2_23.bugtong_id
 * or the player has a Deactive row for it. It then deletes the current riddle's score row, inserts
 * an Active row for the new id with bgt2_23.myTimer, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;
using System;
using Mono.Data.SqliteClient;

public class bgt2_23_skip : MonoBehaviour {
	
	  public Texture clicked;
	  public Texture unclicked;
	  private float bugtong_id;
	
	
	 void OnMouseDown(){
	     	gameObject.renderer.material.mainTexture = clicked;
	
	 }
	
	 void OnMouseUp() {
	     	gameObject.renderer.material.mainTexture = unclicked;
		skip ();
	
	 }
	
	
	
	void skip(){
		// Range(int, int) excludes the maximum, so ids span 1 to bgtLast - 1. An id of 12 stored
		// as a float prints as 12, giving lvl2_bugtong12.
		bugtong_id = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);
		dbAccess db;
		db=GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		ArrayList arry = db.SingleSelectWhereThree("level" + bgt2_23.level + "_score", "*","profile_id", "=", profile_check.user_id.ToString() ,"score" + bgt2_23.level + "_status","=","'Deactive'","bugtong" + bgt2_23.level + "_id","=",bugtong_id.ToString());
		
		// The database is closed before each recursive retry, because skip reopens it.
		if(bugtong_id == bgt2_23.bugtong_id){
			db.CloseDB();
			skip ();
		} else if (arry.Count > 0){
			db.CloseDB();
			skip ();
		}else{
		
			db.BasicQuery("delete from level" + bgt2_23.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+ bgt2_23.level +"_id = " + bgt2_23.bugtong_id +")");
			db.BasicQuery("insert into level" + bgt2_23.level + "_score(profile_id,bugtong"+ bgt2_23.level +"_id,score"+ bgt2_23.level +"_time,score"+ bgt2_23.level +"_status)values(" + profile_check.user_id + ", "+ bugtong_id +", '" + bgt2_23.myTimer.ToString("F0") + "', 'Active')");
		
			db.CloseDB();
			Application.LoadLevel ("lvl" + bgt2_23.level + "_bugtong"+bugtong_id+"");
		}
	}
}
