/*
 * Skip button: draws random riddle ids until one is neither the current riddle nor solved by this
 * profile. It then replaces the current score row with an Active row for the drawn riddle,
 * carrying over the remaining time, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt5_18_skip : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		skip();
	}
	 
	void skip()
	{
		// The drawn id is between 1 and bgtLast − 1, since the int upper bound of Random.Range is
		// excluded.
		bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");	
		ArrayList userInfo = db.SingleSelectWhereThree("level"+bgt5_18.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt5_18.level+"_status","=","'Deactive'","bugtong"+bgt5_18.level+"_id","=",bugtong_id.ToString());
		
		// Each retry closes the connection first, because the recursive call reopens it.
		if(bugtong_id == bgt5_18.bugtong_id)
		{
			db.CloseDB();
			skip();
		}
		else if(userInfo.Count > 0)
		{		
			db.CloseDB();
			skip();
		}
		else
		{
			// With level 5 and a drawn id of 7, the row for riddle 18 is deleted, riddle 7 gets an
			// Active row, and lvl5_bugtong7 is loaded.
			db.BasicQuery("delete from level"+bgt5_18.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_18.level+"_id = "+bgt5_18.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt5_18.level+"_score(profile_id,bugtong"+bgt5_18.level+"_id,score"+bgt5_18.level+"_time,score"+bgt5_18.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_18.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
			Application.LoadLevel("lvl"+bgt5_18.level+"_bugtong"+bugtong_id);
		}
	}
}
