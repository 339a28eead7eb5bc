/*
 * A skip button that replaces the current puzzle with a random one from Random.Range(1,
 * btnMaglaro_click.bgtLast). It draws again while the pick equals bgt30.bugtong_id or already has
 * a 'Deactive' row for this player in the level's score table. On an accepted pick it deletes the
 * current puzzle's score row and inserts an 'Active' row for the new puzzle holding bgt30.myTimer,
 * so the remaining time carries over. It then loads that puzzle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt30_skip : MonoBehaviour {
	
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
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		ArrayList arrData = db.SingleSelectWhereThree("level"+bgt30.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt30.level+"_status","=","'Deactive'","bugtong"+bgt30.level+"_id","=",bugtong_id.ToString());
		
		// Each rejected pick closes the connection before the recursive call, which opens it
		// again.
		if(bugtong_id == bgt30.bugtong_id){
			db.CloseDB();
			skip();
		}
		else if(arrData.Count>0){
			db.CloseDB();
			skip();
		}
		else{
			db.BasicQuery("delete from level"+bgt30.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt30.level+"_id = "+bgt30.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt30.level+"_score(profile_id,bugtong"+bgt30.level+"_id,score"+bgt30.level+"_time,score"+bgt30.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt30.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
				// The scene name is built as lvl{level}_bugtong{id}, so level 1 with id 7 loads
				// lvl1_bugtong7.
				Application.LoadLevel("lvl"+bgt30.level+"_bugtong"+bugtong_id.ToString());
		}
	}
}
