using UnityEngine;
using System.Collections;

public class bgt5_7_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
    }
	
    void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
    }
	
	void skip(){
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		dbAccess script = GetComponent<dbAccess>();
		script.OpenDB("bugtong.db");
		ArrayList result2 = script.SingleSelectWhereThree("level"+bgt5_7.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
		"score"+bgt5_7.level+"_status", "=", "'Deactive'", "bugtong"+bgt5_7.level+"_id", "=", bugtong_id.ToString());
		
		if(bugtong_id == bgt5_7.bugtong_id){
			script.CloseDB();
			skip();
		}
		else if(result2.Count>0){
			script.CloseDB();
			skip();
		}
		else{
			script.BasicQuery("delete from level"+bgt5_7.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_7.level+"_id = "+bgt5_7.bugtong_id+")");
			script.BasicQuery("insert into level"+bgt5_7.level+"_score(profile_id,bugtong"+bgt5_7.level+"_id,score"+bgt5_7.level+"_time,score"+bgt5_7.level+"_status)values("+profile_check.user_id+
							  ", "+bugtong_id+", '"+bgt5_7.myTimer.ToString("F0")+"', 'Active')");
			script.CloseDB();
			Application.LoadLevel("lvl"+bgt5_7.level+"_bugtong"+bugtong_id);
		}
	}	
}
