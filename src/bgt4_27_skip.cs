/*
 * Skip button. It picks a random riddle the player has not solved, replaces this riddle's score
 * row with an 'Active' row for the pick carrying the current seconds left, and loads that riddle's
 * scene.
 */
using UnityEngine;
using System.Collections;

public class bgt4_27_skip : MonoBehaviour {
	
	public Texture clicked,unclicked;
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture=unclicked;
		
		skip();
	}
	
	private void skip(){
		// Draws from 1 to bgtLast minus 1, since the int overload of Random.Range excludes its
		// upper bound.
		bugtong_id=Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db=GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		ArrayList item=db.SingleSelectWhereThree("level"+bgt4_27.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt4_27.level+"_status","=","'Deactive'","bugtong"+bgt4_27.level+"_id","=",bugtong_id.ToString());
		
		// Closes the database and draws again when the pick is this riddle or is already
		// 'Deactive' for the player.
		if(bugtong_id==bgt4_27.bugtong_id){
			db.CloseDB();
			skip();
		}else if(item.Count>0){
			db.CloseDB();
			skip();
		}else{
			
			db.BasicQuery("delete from level"+bgt4_27.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt4_27.level+"_id = "+bgt4_27.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt4_27.level+"_score(profile_id,bugtong"+bgt4_27.level+"_id,score"+bgt4_27.level+"_time,score"+bgt4_27.level+"_status)"+"values("+profile_check.user_id+", "+bugtong_id+", '"+bgt4_27.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
			// A pick of 12 loads lvl4_bugtong12.
			Application.LoadLevel("lvl"+bgt4_27.level+"_bugtong"+bugtong_id);

		}
	}
}
