/*
 * Skip button that trades the current puzzle for a random unsolved one and carries the remaining
 * time over to it.
 */
using UnityEngine;
using System.Collections;

public class bgt4_10_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		
		skip();
		
	}
	void skip()
	{
		// The int overload of Random.Range gives 1 to bgtLast - 1. Stored in a float, the value
		// still prints as a whole number, so 7 becomes "7" in the scene name.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList chk = db.SingleSelectWhereThree("level"+bgt4_10.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt4_10.level+"_status","=","'Deactive'","bugtong"+bgt4_10.level+"_id","=",bugtong_id.ToString());
		// Retries recursively on the current id or on an id already 'Deactive' for the user,
		// closing the connection before each retry.
		if(bugtong_id == bgt4_10.bugtong_id)
		{
			db.CloseDB();
			skip();
			
		}
		
		else if(chk.Count > 0)
		{
			db.CloseDB();
			skip();
		}
		
		else
		{
			// Drops the current puzzle's score row, then adds one for the new id with the current
			// timer and 'Active' before loading its scene.
			db.BasicQuery("delete from level"+bgt4_10.level+"_score " +
			              "where (profile_id = "+ profile_check.user_id +") and "+
			              "(bugtong"+bgt4_10.level+"_id = "+bgt4_10.bugtong_id+")");
			db.BasicQuery("insert into level"+ bgt4_10.level +"_score(profile_id,"+
			              "bugtong"+bgt4_10.level+"_id,"+
			              "score"+bgt4_10.level+"_time,"+
			              "score"+bgt4_10.level+"_status)"+
			              "values("+
			              profile_check.user_id+", "+
			              bugtong_id +", "+
			              "'"+bgt4_10.myTimer.ToString("F0")+"', "+
			              "'Active')");
			db.CloseDB();
			Application.LoadLevel("lvl"+bgt4_10.level+"_bugtong" + bugtong_id);
		}
		
	}
}
