/*
 * A skip button that draws a random riddle id, drawing again while it equals bgt4_2.bugtong_id or
 * is already Deactive for this user. It then replaces the current riddle's score row with one for
 * the new id, carrying the remaining time, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt4_2_skip : MonoBehaviour 
{	
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		
		skip();
	}
	
	void skip()
	{
		// Stored as a float, but Random.Range with ints gives a whole number from 1 to bgtLast -
		// 1, so ToString shows no decimals.
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);

		
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList data = db.SingleSelectWhereThree("level"+bgt4_2.level+"_score","*","profile_id","=", profile_check.user_id.ToString(),"score"+bgt4_2.level+"_status","=","'Deactive'","bugtong"+bgt4_2.level+"_id","=",bugtong_id.ToString());
			
			// The lookup has already run, but a match with the current id redraws regardless of
			// its result.
			if(bugtong_id == bgt4_2.bugtong_id)
			{
				db.CloseDB();
				skip();
			}
			else if(data.Count>0)
			{
				db.CloseDB();
				skip();
			}
			else
			{				
				db.BasicQuery("delete from level"+bgt4_2.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt4_2.level+"_id = "+bgt4_2.bugtong_id+")");

				
				db.BasicQuery("insert into level"+bgt4_2.level+"_score(profile_id,bugtong"+bgt4_2.level+"_id,score"+bgt4_2.level+"_time,score"+bgt4_2.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt4_2.myTimer.ToString("F0")+"', 'Active')");
				db.CloseDB();
			
				// Scene names follow lvl<level>_bugtong<id>, built from bgt4_2.level and the drawn
				// id.
				Application.LoadLevel("lvl"+bgt4_2.level+"_bugtong"+bugtong_id);
			}
	}
}
