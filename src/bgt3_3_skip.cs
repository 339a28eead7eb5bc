/*
 * Skips the current riddle by drawing a random unsolved riddle id, moving the player's score row
 * from the current riddle to the new one with the current remaining time, and loading that
 * riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_3_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture=unclicked;	
		skip();
	}
	
	void skip(){
		// Ints from 1 to bgtLast minus 1, stored as a float. ToString gives, for example, 7 rather
		// than 7.0.
		bugtong_id=Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess bgt = GetComponent<dbAccess> ();
		bgt.OpenDB ("bugtong.db");
		ArrayList total = bgt.SingleSelectWhereThree("level"+bgt3_3.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt3_3.level+"_status","=","'Deactive'","bugtong"+bgt3_3.level+"_id","=",bugtong_id.ToString());
		// The current riddle and solved riddles are rejected by recursing. The query above runs
		// before this test.
		if(bugtong_id == bgt3_3.bugtong_id){		
			bgt.CloseDB();
			skip();
		}
		else if(total.Count>0){
			bgt.CloseDB();
			skip();
		}
		else{
				// The current riddle's row is deleted and a new Active row is inserted for the
				// chosen id, carrying over bgt3_3.myTimer.
				bgt.BasicQuery("delete from level"+bgt3_3.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_3.level+"_id = "+bgt3_3.bugtong_id+")");
				
				bgt.BasicQuery("insert into level"+bgt3_3.level+"_score(profile_id,bugtong"+bgt3_3.level+"_id,score"+bgt3_3.level+"_time,score"+bgt3_3.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_3.myTimer.ToString("F0")+"', 'Active')");
				bgt.CloseDB();			
				// For example, level 3 and id 7 load lvl3_bugtong7.
				Application.LoadLevel("lvl"+bgt3_3.level+"_bugtong"+bugtong_id+"");
		}
	}
}
