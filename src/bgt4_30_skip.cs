using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;
						
/// <summary>
/// Skip button that swaps the current riddle for a random unsolved one.
/// </summary>
public class bgt4_30_skip : MonoBehaviour {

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
		// Random.Range with ints excludes the upper bound, so bgtLast itself is never chosen.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		ArrayList chkbgt = db.SingleSelectWhereThree("level" + bgt4_30.level + "_score" , "*" , "profile_id" ,"=", profile_check.user_id.ToString() ,"score"+ bgt4_30.level + "_status" , "=" , "'Deactive'" , "bugtong"+ bgt4_30.level + "_id" , "=" , bugtong_id.ToString() );
		
		// Retries recursively on the current riddle or a solved one; if none remain, this never
		// ends.
		if(bugtong_id == bgt4_30.bugtong_id)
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
			// The current riddle's row is removed before the new one is inserted with the time
			// left carrying over.
			db.BasicQuery("delete from level" + bgt4_30.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+ bgt4_30.level + "_id = " + bgt4_30.bugtong_id + ")");	
			
			db.BasicQuery("insert into level" + bgt4_30.level + "_score(profile_id,bugtong" + bgt4_30.level + "_id,score" + bgt4_30.level + "_time,score" + bgt4_30.level + "_status)" + 
			"values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt4_30.myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB();
			Application.LoadLevel("lvl" + bgt4_30.level + "_bugtong" + bugtong_id);
        }
	}
}
