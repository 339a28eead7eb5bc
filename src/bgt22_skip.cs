using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt22_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown(){
		this.gameObject.renderer.material.mainTexture = clicked;	
	}
	
	void OnMouseUp(){
		this.gameObject.renderer.material.mainTexture = unclicked;
		
		skip();
	}
	
	void skip(){
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		
		dbAccess dbAccess;
		dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");			//open database
		
		ArrayList a = dbAccess.SingleSelectWhereThree("level"+bgt22.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt22.level+"_status","=","'Deactive'","bugtong"+bgt22.level+"_id","=",bugtong_id.ToString());
		
		if(bugtong_id == bgt22.bugtong_id){
				dbAccess.CloseDB();
				skip();
		}else{
			if(a.Count > 0){
				dbAccess.CloseDB();
				skip();
			}else{
				dbAccess.BasicQuery("delete from level"+bgt22.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt22.level+"_id = "+bgt22.bugtong_id+")");
				dbAccess.BasicQuery("insert into level"+bgt22.level+"_score(profile_id,bugtong"+bgt22.level+"_id,score"+bgt22.level+"_time,score"+bgt22.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt22.myTimer.ToString("F0")+"', 'Active')");
				dbAccess.CloseDB();
				
				Application.LoadLevel("lvl"+bgt22.level+"_bugtong"+(bugtong_id));
			}
				
		}
		
		
	}
	
}
