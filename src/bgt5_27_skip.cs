/*
 * Skip button: on release it draws a random riddle id, redrawing while the id is the current
 * riddle or already has a Deactive row for the user. It then swaps the current riddle's score row
 * for an Active row on the new id, carrying over the time left, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;
 
public class bgt5_27_skip : MonoBehaviour {
	
	public Texture clicked, unclicked; 					// pag pinindot at hindi pinindot
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
    }
	
    void OnMouseUp(){ 
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
    }
	
    void skip(){
		bugtong_id = Random.Range (1,btnMaglaro_click.bgtLast);
		dbAccess data = GetComponent<dbAccess> ();
		data.OpenDB ("bugtong.db");
		ArrayList present = data.SingleSelectWhereThree("level"+bgt5_27.level+"_score","*","profile_id","=",profile_check.user_id.ToString()
			,"score"+bgt5_27.level+"_status","=","'Deactive'","bugtong"+bgt5_27.level+"_id","=",bugtong_id.ToString());
		if (bugtong_id == bgt5_27.bugtong_id){	
			data.CloseDB();
			skip();
		}else if(present.Count > 0){
			data.CloseDB();
			skip();
		}else{
			data.BasicQuery("delete from level"+bgt5_27.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_27.level+"_id = "+bgt5_27.bugtong_id+")");
			data.BasicQuery("insert into level"+bgt5_27.level+"_score(profile_id,bugtong"+bgt5_27.level+"_id,score"+bgt5_27.level+"_time,score"+bgt5_27.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_27.myTimer.ToString("F0")+"', 'Active')");
			data.CloseDB();
			// Scene names join lvl, the level, _bugtong and the id; level 5 and id 12 give
			// lvl5_bugtong12.
			Application.LoadLevel("lvl"+bgt5_27.level+"_bugtong"+bugtong_id+"");
		}
	}
	
}
