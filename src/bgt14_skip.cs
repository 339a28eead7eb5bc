/*
 * Skip button. On release it draws a random puzzle id, retrying while the draw equals the current
 * puzzle or is already 'Deactive' for this profile. It then deletes the current puzzle's score
 * row, inserts an 'Active' row for the new puzzle carrying the current time left, and loads that
 * puzzle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt14_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	private void OnMouseDown() {	gameObject.renderer.material.mainTexture = clicked;	}
	private void OnMouseUp()   {	gameObject.renderer.material.mainTexture = unclicked; skip();}
	
	void skip()
	{
		// Integer Random.Range excludes bgtLast; the result is kept in a float field.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		System.Collections.ArrayList arrList;
		
		arrList  = db.SingleSelectWhereThree("level" + bgt14.level + "_score","*",
		                                     "profile_id","=",profile_check.user_id.ToString(),
		                                     "score" + bgt14.level + "_status","=","'Deactive'",
		                                     "bugtong" + bgt14.level + "_id","=",bugtong_id.ToString());
		
		if(bugtong_id == bgt14.bugtong_id)
		{
			db.CloseDB();
			// The database is closed before each retry, because each call opens it again.
			skip();
		}
		else if(arrList.Count > 0) 
		{ 	db.CloseDB(); 	skip(); 	}
		else { 
			db.BasicQuery("delete from level" + bgt14.level + "_score where (profile_id = " + profile_check.user_id +
			              ") and (bugtong" + bgt14.level + "_id = " + bgt14.bugtong_id + ")"); 
			
			db.BasicQuery("insert into level" + bgt14.level + "_score(profile_id,bugtong" + bgt14.level + "_id,score" + 
			              bgt14.level + "_time,score" + bgt14.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + 
			              ", '" + bgt14.myTimer.ToString("F0") + "', 'Active')");
			
			db.CloseDB();
			
			// With level 4 and a draw of 7, this loads "lvl4_bugtong7"; the float prints as "7".
			Application.LoadLevel("lvl" + bgt14.level + "_bugtong" + bugtong_id.ToString());
		}
	}
}
