/*
 * Skips to a random riddle. It draws again while the pick is the current riddle or one this user
 * has marked Deactive. It then replaces the current score row with an Active row for the pick,
 * carrying the current time, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt10_skip : MonoBehaviour {
	public Texture clicked, unclicked;
	private float bugtong_id;
	private void OnMouseDown() {
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	private void OnMouseUp() {
		this.gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	private void skip () {
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList entry1 = db.SingleSelectWhereThree("level"+bgt10.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt10.level+"_status","=","'Deactive'","bugtong"+bgt10.level+"_id","=",bugtong_id.ToString());
		if (bugtong_id == bgt10.bugtong_id) {
			// The database is closed before each new draw, which opens it again.
			db.CloseDB(); skip();
		} else if (entry1.Count > 0) {
			db.CloseDB(); skip();
		} else {
			db.BasicQuery("delete from level"+bgt10.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt10.level+"_id = "+bgt10.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt10.level+"_score(profile_id,bugtong"+bgt10.level+"_id,score"+bgt10.level+"_time,score"+bgt10.level+"_status)values("+ profile_check.user_id +", "+ bugtong_id +", '"+ bgt10.myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB();
			// A whole float id prints without decimals, so level 1 and pick 7 load lvl1_bugtong7.
			Application.LoadLevel("lvl"+bgt10.level+"_bugtong"+bugtong_id);
		}
	}
}
