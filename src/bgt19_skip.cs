/*
 * A skip button: draws a random riddle id other than the current one and not yet solved. It then
 * replaces the current riddle's score row with an Active row for the drawn id that carries the
 * time left, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt19_skip : MonoBehaviour {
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
		// Random.Range on ints gives 1 to bgtLast - 1, stored here as a float.
		bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList table = db.SingleSelectWhereThree ("level"+bgt19.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+bgt19.level+"_status","=","'Deactive'","bugtong"+bgt19.level+"_id", "=", bugtong_id.ToString());

		
		// The current id or a solved id triggers a fresh draw through recursion, closing the
		// database first.
		if(bugtong_id == bgt19.bugtong_id){
			db.CloseDB ();
			skip ();
		}else if(table.Count > 0){
			db.CloseDB();
			skip ();
		}else{	
			
			db.BasicQuery("delete from level"+bgt19.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt19.level+"_id = "+bgt19.bugtong_id+")");
			db.BasicQuery ("insert into level"+bgt19.level+"_score(profile_id,bugtong"+bgt19.level+"_id,score"+bgt19.level+"_time,score"+bgt19.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt19.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB ();
			Application.LoadLevel ("lvl"+bgt19.level+"_bugtong"+bugtong_id);
		}
	}
}
