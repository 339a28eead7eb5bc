using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;
						
/// <summary>
/// Skip button that replaces the current riddle with a random unsolved one.
/// </summary>
public class bgt4_4_skip : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	private float bugtong_id;
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp () 
	{
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	
	
	
	private void skip()
	{
		// Int Random.Range excludes bgtLast, so that id is never picked.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		ArrayList chkbgt = db.SingleSelectWhereThree("level" + bgt4_4.level + "_score" , "*" , "profile_id" ,"=", profile_check.user_id.ToString() ,"score"+ bgt4_4.level + "_status" , "=" , "'Deactive'" , "bugtong"+ bgt4_4.level + "_id" , "=" , bugtong_id.ToString() );
		
		// Recurses on the current or a Deactive riddle; with none left it never stops.
		if(bugtong_id == bgt4_4.bugtong_id)
        {
            db.CloseDB();
            skip();
        }
		
		else if(chkbgt.Count > 0)
        {
            db.CloseDB();
            skip();
        }
		
		else
		{	
			// Deletes the current riddle's row, then inserts the new one with the time left.
			db.BasicQuery("delete from level" + bgt4_4.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+ bgt4_4.level + "_id = " + bgt4_4.bugtong_id + ")");	
			
			db.BasicQuery("insert into level" + bgt4_4.level + "_score(profile_id,bugtong" + bgt4_4.level + "_id,score" + bgt4_4.level + "_time,score" + bgt4_4.level + "_status)" + 
			"values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt4_4.myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB();
			Application.LoadLevel("lvl" + bgt4_4.level + "_bugtong" + bugtong_id);
        }
	}	
}
