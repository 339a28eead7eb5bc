/*
 * Skips to another random puzzle at this level: it draws an id, rejects the current one or any
 * this user has marked 'Deactive', then moves the current score row to the new id and loads its
 * scene.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient; 

public class bgt4_28_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	float bugtong_id;
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		skip(); 
	}
	void skip()
	{
		// Held as a float; a whole value prints without decimals, so the scene name comes out as
		// e.g. lvl4_bugtong12.
		bugtong_id = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
		
		dbAccess dataSource = (dbAccess) GetComponent(typeof(dbAccess));
		dataSource.OpenDB("bugtong.db");
		
		ArrayList rowList = dataSource.SingleSelectWhereThree("level"+bgt4_28.level+"_score", "*" ,
				"profile_id" , "=", profile_check.user_id.ToString(),"score"+bgt4_28.level+"_status" , "=", "'Deactive'","bugtong"+bgt4_28.level+"_id" , "=", bugtong_id.ToString());
		
		// Each rejected draw closes the database and recurses, which opens it again.
		if(bugtong_id == bgt4_28.bugtong_id)
			{
				dataSource.CloseDB();
				skip();
				
			}

			else if(rowList.Count > 0)
			{
				dataSource.CloseDB();
				skip();
			}
			else
			{
				// Deletes the current puzzle's score row and writes an 'Active' row for the chosen
				// id carrying the seconds left.
				dataSource.BasicQuery("delete from level"+bgt4_28.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt4_28.level+"_id = "+bgt4_28.bugtong_id+")");
				dataSource.BasicQuery("insert into level"+bgt4_28.level+"_score(profile_id,bugtong"+bgt4_28.level+"_id,score"+bgt4_28.level+"_time,score"+bgt4_28.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '" +bgt4_28.myTimer.ToString("F0")+ "', 'Active')");
				dataSource.CloseDB();
				Application.LoadLevel("lvl"+bgt4_28.level+"_bugtong"+bugtong_id);
			}
	}
}
