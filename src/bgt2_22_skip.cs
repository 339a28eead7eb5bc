/*
 * Skips to another riddle. It draws a random id and draws again if the id equals
 * bgt2_22.bugtong_id or the player already has a Deactive score row for it. It then deletes the
 * current riddle's score row, inserts an Active row for the new id carrying the current time, and
 * loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;
using System;
using Mono.Data.SqliteClient;

public class bgt2_22_skip : MonoBehaviour {
	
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
		// Range(int, int) excludes its maximum, so ids run from 1 to bgtLast - 1. Stored as a
		// float, an id of 7 still prints as 7, giving scene lvl2_bugtong7 when level is 2.
		bugtong_id = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);
		dbAccess db;
		db=GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		ArrayList arry = db.SingleSelectWhereThree("level" + bgt2_22.level + "_score", "*","profile_id", "=", profile_check.user_id.ToString() ,"score" + bgt2_22.level + "_status","=","'Deactive'","bugtong" + bgt2_22.level + "_id","=",bugtong_id.ToString());
		
		// Each rejected draw closes the database before recursing, because skip opens it again.
		if(bugtong_id == bgt2_22.bugtong_id){
			db.CloseDB();
			skip ();
		} else if (arry.Count > 0){
			db.CloseDB();
			skip ();
		}else{
		
			db.BasicQuery("delete from level" + bgt2_22.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+ bgt2_22.level +"_id = " + bgt2_22.bugtong_id +")");
			db.BasicQuery("insert into level" + bgt2_22.level + "_score(profile_id,bugtong"+ bgt2_22.level +"_id,score"+ bgt2_22.level +"_time,score"+ bgt2_22.level +"_status)values(" + profile_check.user_id + ", "+ bugtong_id +", '" + bgt2_22.myTimer.ToString("F0") + "', 'Active')");
		
			db.CloseDB();
			Application.LoadLevel ("lvl" + bgt2_22.level + "_bugtong"+bugtong_id+"");
		}
	}
}
