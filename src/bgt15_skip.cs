/*
 * Skip button. On release it draws a random puzzle id, retrying while the draw is the current
 * puzzle or already 'Deactive' for this profile. It then deletes the current score row, inserts an
 * 'Active' row for the new id with the current time left, and loads that puzzle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt15_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	private void OnMouseDown() {	gameObject.renderer.material.mainTexture = clicked;	}
	private void OnMouseUp()   {	gameObject.renderer.material.mainTexture = unclicked; skip();}
	
	void skip()
	{
		// Integer Random.Range excludes bgtLast; the value is stored in a float field.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		System.Collections.ArrayList arrList;
		
		arrList  = db.SingleSelectWhereThree("level" + bgt15.level + "_score","*",
		                                     "profile_id","=",profile_check.user_id.ToString(),
		                                     "score" + bgt15.level + "_status","=","'Deactive'",
		                                     "bugtong" + bgt15.level + "_id","=",bugtong_id.ToString());
		
		if(bugtong_id == bgt15.bugtong_id)
		{
			// Each retry closes the database first, since the next call opens it again.
			db.CloseDB();
			skip();
		}
		else if(arrList.Count > 0) 
		{ 	db.CloseDB(); 	skip(); 	}
		else { 
			db.BasicQuery("delete from level" + bgt15.level + "_score where (profile_id = " + profile_check.user_id +
			              ") and (bugtong" + bgt15.level + "_id = " + bgt15.bugtong_id + ")"); 
			
			db.BasicQuery("insert into level" + bgt15.level + "_score(profile_id,bugtong" + bgt15.level + "_id,score" + 
			              bgt15.level + "_time,score" + bgt15.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + 
			              ", '" + bgt15.myTimer.ToString("F0") + "', 'Active')");
			
			db.CloseDB();
			
			// With level 1 and a draw of 3, this loads "lvl1_bugtong3".
			Application.LoadLevel("lvl" + bgt15.level + "_bugtong" + bugtong_id.ToString());
		}
	}
}
