/*
 * Skip button that leaves the current riddle for another one. It picks a random puzzle number and
 * rerolls if that number is the current puzzle or one the player has already finished with a
 * Deactive row. It then replaces the current puzzle's score row with an Active row for the new
 * puzzle that carries over the remaining time, and loads that puzzle's scene.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt3_17_skip: MonoBehaviour 
{
	public Texture clicked; //for texture object
	public Texture unclicked; //for object texture

	float bugtong_id;

	//==================================================
	void OnMouseDown()
	{
		//Set obj_about texture to clicked texture
		renderer.material.mainTexture = clicked;
	}
	//==================================================
	void OnMouseUp()
	{

		//Set current texture to unclicked texture
		renderer.material.mainTexture = unclicked;
		
		skip();
	}
	//==================================================
	void skip()
	{
		// The integer Random.Range excludes its upper bound, so a bgtLast of 20 gives a number
		// from 1 to 19.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);

		dbAccess db = gameObject.GetComponent<dbAccess> ();
		db.OpenDB("bugtong.db");
		
		
		ArrayList a = new ArrayList ();
		
		a = db.SingleSelectWhereThree("level"+bgt3_17.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
		                              "score"+bgt3_17.level+"_status", "=", "'Deactive'", 
		                              "bugtong"+bgt3_17.level+"_id", "=", bugtong_id.ToString());
		
		
		// Each reroll closes the database before it recurses, so the nested skip calls end only
		// when a number passes both checks.
		if(bugtong_id == bgt3_17.bugtong_id)//chan ari random nga makasag-ub ak 
		{
			db.CloseDB();
			skip();
		}
		else
		{
			if(a.Count>0)
			{
				db.CloseDB();
				skip();
			}
			else
			{
				
				
				// The current puzzle's row is deleted before the new row is inserted, so the new
				// Active row starts with the time left on bgt3_17.myTimer.
				db.BasicQuery ("delete from level"+bgt3_17.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_17.level+"_id = "+bgt3_17.bugtong_id+")");
				
				db.BasicQuery ("insert into level"+bgt3_17.level+"_score(profile_id,bugtong"+bgt3_17.level+"_id,score"+bgt3_17.level+"_time,score"+bgt3_17.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_17.myTimer.ToString("F0")+"', 'Active')");
				
				db.CloseDB();
				
				
				// For example, level 3 with a picked id of 7 loads the scene lvl3_bugtong7.
				Application.LoadLevel("lvl"+bgt3_17.level+"_bugtong"+bugtong_id);
			}
			
		}
		
	}
}
