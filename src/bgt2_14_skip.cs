/*
 * Skip button that leaves the current puzzle for a random other one in the same level. It first
 * rejects the current id and any id this user has a 'Deactive' score row for. It then swaps the
 * current score row for an 'Active' row for the new id and loads that scene.
 */
using UnityEngine;
using System.Collections;

public class bgt2_14_skip : MonoBehaviour {

	public  Texture clicked;
	public  Texture unclicked;
	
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
		
		dbAccess con1 = GetComponent<dbAccess>();
		con1.OpenDB("bugtong.db");
		ArrayList chk1 = new ArrayList();
		chk1 = con1.SingleSelectWhereThree("level"+bgt2_14.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt2_14.level+"_status","=","'Deactive'","bugtong"+bgt2_14.level+"_id","=",bugtong_id.ToString());
		
		// Each rejected draw closes the database and calls skip again for a fresh id, so the loop
		// continues until an acceptable id comes up.
		if(bugtong_id == bgt2_14.bugtong_id){
			con1.CloseDB();
			skip();
		}else if(chk1.Count > 0){
			con1.CloseDB();
			skip();
		}else{
			// The current puzzle's score row is deleted first. The new row carries the remaining
			// time formatted with no decimals, e.g. 123.6 becomes "124".
			con1.BasicQuery("delete from level"+bgt2_14.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt2_14.level+"_id = "+bgt2_14.bugtong_id+")");
			con1.BasicQuery("insert into level"+bgt2_14.level+"_score(profile_id,bugtong"+bgt2_14.level+"_id,score"+bgt2_14.level+"_time,score"+bgt2_14.level+"_status)" + "values(" + profile_check.user_id +", "+ bugtong_id +", '"+ bgt2_14.myTimer.ToString("F0") +"', 'Active')");
			con1.CloseDB();

			Application.LoadLevel("lvl"+bgt2_14.level+"_bugtong"+bugtong_id);
		}
	}
}
