/*
 * Skip button for this riddle. It draws a random puzzle number, redraws when it hits the current
 * puzzle or one already marked Deactive for this player, and moves the player's Active score row,
 * with its remaining seconds, to the chosen puzzle before loading that puzzle's scene.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt3_18_skip: MonoBehaviour 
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
		// The upper bound bgtLast is excluded, so numbers run from 1 to bgtLast minus 1; the float
		// field prints whole numbers without decimals when used in SQL and scene names.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);

		dbAccess db = gameObject.GetComponent<dbAccess> ();
		db.OpenDB("bugtong.db");
		
		
		ArrayList a = new ArrayList ();
		
		a = db.SingleSelectWhereThree("level"+bgt3_18.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
		                              "score"+bgt3_18.level+"_status", "=", "'Deactive'", 
		                              "bugtong"+bgt3_18.level+"_id", "=", bugtong_id.ToString());
		
		
		// The database is closed before every recursive redraw, so each nested call opens its own
		// connection.
		if(bugtong_id == bgt3_18.bugtong_id)//chan ari random nga makasag-ub ak 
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
				
				
				// Deleting the current row first leaves a single Active row, the one for the new
				// puzzle, holding the time from bgt3_18.myTimer.
				db.BasicQuery ("delete from level"+bgt3_18.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_18.level+"_id = "+bgt3_18.bugtong_id+")");
				
				db.BasicQuery ("insert into level"+bgt3_18.level+"_score(profile_id,bugtong"+bgt3_18.level+"_id,score"+bgt3_18.level+"_time,score"+bgt3_18.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_18.myTimer.ToString("F0")+"', 'Active')");
				
				db.CloseDB();
				
				
				// With level 3 and a drawn id of 12, the loaded scene is lvl3_bugtong12.
				Application.LoadLevel("lvl"+bgt3_18.level+"_bugtong"+bugtong_id);
			}
			
		}
		
		
	}
}
