/*
 * Skip button: a release picks a random other riddle this profile has not marked Deactive,
 * replaces the score row for bgt16's riddle with an Active row for the new one carrying the
 * current time left, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt16_skip : MonoBehaviour 
{	
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown()
	{
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		this.gameObject.renderer.material.mainTexture = unclicked;

		skip ();		
	}

	void skip()
	{
		// Range with int bounds gives 1 to bgtLast minus 1, stored here as a float.
		bugtong_id = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();		
		db.OpenDB("bugtong.db");
		
		System.Collections.ArrayList users = db.SingleSelectWhereThree ("level" + bgt16.level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score" + bgt16.level + "_status","=","'Deactive'","bugtong" + bgt16.level + "_id","=",bugtong_id.ToString()); 
		
		// The database is closed before each retry, since every call opens it again.
		if (bugtong_id == bgt16.bugtong_id) {
			db.CloseDB();
			skip();
		} else if (users.Count > 0) {
			db.CloseDB();
			skip ();
		} else {
			db.BasicQuery ("delete from level" + bgt16.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt16.level + "_id = " + bgt16.bugtong_id + ")");			
			
			db.BasicQuery ("insert into level" + bgt16.level + "_score" + "(profile_id" + "," + "bugtong" + bgt16.level + "_id" + "," + "score" + bgt16.level + "_time" + "," 
						+ "score" + bgt16.level + "_status" + ")"
						+ "values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt16.myTimer.ToString ("F0") + "', 'Active')");	
			db.CloseDB ();
			
			// Scene name example: level 1 and riddle 7 give lvl1_bugtong7.
			Application.LoadLevel ("lvl" + bgt16.level + "_bugtong" + bugtong_id);
		}
	}
}
