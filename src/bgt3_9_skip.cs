/*
 * Skip button for bgt3_9. On release it draws random riddle ids until one is neither the current
 * riddle nor finished by this user. It then moves the score row to that riddle and loads its
 * scene.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt3_9_skip : MonoBehaviour {
	public Texture clicked, unclicked;
    private float bugtong_id;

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
		
			// The lookup for a finished row runs before the current-riddle test. Each rejected
			// draw closes the connection before the recursive call opens it again.
			ArrayList dataB = db.SingleSelectWhereThree("level"+bgt3_9.level+"_score", "*", "profile_id", "=",
                                                    profile_check.user_id.ToString(), "score" + bgt3_9.level + "_status", "=",
                                                    "'Deactive'", "bugtong" + bgt3_9.level + "_id", "=",
                                                    bugtong_id.ToString());

				if(bugtong_id == bgt3_9.bugtong_id)
				{
					db.CloseDB();
					skip();
				}
				else if (dataB.Count > 0)
				{
					db.CloseDB();
					skip();
				}
				else
				{		
						db.BasicQuery("delete from level"+bgt3_9.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_9.level+"_id = "+bgt3_9.bugtong_id+")");
					// The new riddle inherits bgt3_9.myTimer rounded to whole seconds, so 87.6
					// becomes '88'.
					db.BasicQuery("insert into level"+bgt3_9.level+"_score(profile_id,bugtong"+bgt3_9.level+"_id,score"+bgt3_9.level+"_time,score"+bgt3_9.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_9.myTimer.ToString("F0")+"', 'Active')");
					db.CloseDB();
					Application.LoadLevel("lvl"+bgt3_9.level+"_bugtong"+bugtong_id);
				}
	}
}
