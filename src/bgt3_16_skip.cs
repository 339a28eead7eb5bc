/*
 * Skip button: picks another random puzzle of the level that is neither the current one nor
 * finished by the user. It replaces the current score row with an Active row for that puzzle,
 * carrying the remaining time, and loads its scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_16_skip : MonoBehaviour 
{
	float bugtong_id;
	public Texture clicked;
	public Texture unclicked;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	void skip(){
		// The field is a float, but Random.Range with int bounds returns a whole number, so the
		// scene name has no decimal part; level 3 with id 12 loads lvl3_bugtong12.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList user_choice = new ArrayList();
		user_choice = db.SingleSelectWhereThree("level"+bgt3_16.level+"_score","*",
			                                              "profile_id","=",profile_check.user_id.ToString(),
			                                              "score"+bgt3_16.level+"_status","=","'Deactive'",
			                                              "bugtong"+bgt3_16.level+"_id","=",bugtong_id.ToString());
		
		if (bugtong_id == bgt3_16.bugtong_id){
			db.CloseDB(); 
			skip();
		}else if (user_choice.Count>0){
			db.CloseDB();
			skip();
		
		}else {
			db.BasicQuery("delete from level"+bgt3_16.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_16.level+"_id = "+bgt3_16.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt3_16.level+"_score(profile_id,bugtong"+bgt3_16.level+"_id,score"+bgt3_16.level+"_time,score"+bgt3_16.level+"_status)values("+
			              profile_check.user_id+", "+bugtong_id+", '"+bgt3_16.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();  
			Application.LoadLevel("lvl"+ bgt3_16.level +"_bugtong"+bugtong_id);
		}
	}
}
