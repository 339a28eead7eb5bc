/*
 * Skip button for this scene: it picks a random id in the same level other than
 * bgt2_15.bugtong_id. The id must not have a 'Deactive' score row for this user. The current
 * puzzle's score row is then replaced by an 'Active' row for that id, and its scene is loaded.
 */
using UnityEngine;
using System.Collections;

public class bgt2_15_skip : MonoBehaviour {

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
		chk1 = con1.SingleSelectWhereThree("level"+bgt2_15.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt2_15.level+"_status","=","'Deactive'","bugtong"+bgt2_15.level+"_id","=",bugtong_id.ToString());
		
		// When the draw matches the current puzzle or one this user has already done, the
		// connection is closed before skip recurses for another id.
		if(bugtong_id == bgt2_15.bugtong_id){
			con1.CloseDB();
			skip();
		}else if(chk1.Count > 0){
			con1.CloseDB();
			skip();
		}else{
			// The current puzzle's row is removed first. The new row stores the remaining time
			// with no decimals, e.g. 87.4 is stored as "87".
			con1.BasicQuery("delete from level"+bgt2_15.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt2_15.level+"_id = "+bgt2_15.bugtong_id+")");
			con1.BasicQuery("insert into level"+bgt2_15.level+"_score(profile_id,bugtong"+bgt2_15.level+"_id,score"+bgt2_15.level+"_time,score"+bgt2_15.level+"_status)" + "values(" + profile_check.user_id +", "+ bugtong_id +", '"+ bgt2_15.myTimer.ToString("F0") +"', 'Active')");
			con1.CloseDB();

			Application.LoadLevel("lvl"+bgt2_15.level+"_bugtong"+bugtong_id);
		}
	}
}
