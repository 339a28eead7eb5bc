using UnityEngine;
using System.Collections;
using System.Linq;

public class bgt5_4_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	/// <summary>
	/// Float because it receives Random.Range; the int overload is still used, so it holds whole
	/// numbers.
	/// </summary>
	private float bugtong_id;

	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}	
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		
		skip();

	}
	
	void skip(){
		
		// Upper bound is exclusive, as in rand, so bgtLast is never picked.
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		ArrayList temp_arlist = new ArrayList();
		temp_arlist = db.SingleSelectWhereThree("level"+bgt5_4.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt5_4.level+"_status","=","'Deactive'","bugtong"+bgt5_4.level+"_id","=",bugtong_id.ToString());
		
		// Retries on this riddle or a solved one; each retry reopens the database and runs the
		// query again.
		if(bugtong_id == bgt5_4.bugtong_id){
			db.CloseDB();
			
			skip();
		}else if(temp_arlist.Count > 0){
			db.CloseDB();
			
			skip();
		}else{//delete at palitan ng bagong data
			// The score row of the current riddle is replaced by one for the new riddle, keeping
			// the time left; the skipped riddle is not marked solved, so it can come up again.
			db.BasicQuery("delete from level"+bgt5_4.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_4.level+"_id = "+bgt5_4.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt5_4.level+"_score(profile_id,bugtong"+bgt5_4.level+"_id,score"+bgt5_4.level+"_time,score"+bgt5_4.level+"_status)"+
							"values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_4.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
			
			// Scene names follow "lvl{level}_bugtong{id}"; a whole-number float prints without a
			// decimal point, so the name matches.
			Application.LoadLevel("lvl"+bgt5_4.level+"_bugtong"+bugtong_id);
		}
						
	}
	
}
