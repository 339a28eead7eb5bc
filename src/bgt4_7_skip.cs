/*
 * Skip button for the bgt4_7 screen: on release it draws a riddle id, drawing again while the id
 * equals bgt4_7.bugtong_id or the user has a Deactive row for it. For an accepted id, it deletes
 * the current riddle's score row, inserts an Active row for the new id with bgt4_7.myTimer, and
 * loads that scene.
 */
using UnityEngine;
using System.Collections;

public class bgt4_7_skip : MonoBehaviour 
{
		public Texture clicked;
		public Texture unclicked;
		private float bugtong_id;

		void OnMouseDown()
		{
				renderer.material .mainTexture = clicked;
		}
		void OnMouseUp()
		{
				renderer.material .mainTexture = unclicked;
				skip ();
		}
		void skip()
		{
				// Integer Random.Range excludes its upper bound: a bgtLast of 51 yields ids 1 to
				// 50.
				bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				ArrayList val = db.SingleSelectWhereThree("level"+bgt4_7.level+"_score","*","profile_id", "=", profile_check.user_id.ToString(),"score"+bgt4_7.level+"_status","=","'Deactive'", "bugtong"+bgt4_7.level+"_id", "=", bugtong_id.ToString());
				// Every rejected draw closes the database before retrying, and the retry opens it
				// again.
				if(bugtong_id==bgt4_7.bugtong_id)
				{
						db.CloseDB();
						skip ();
				}
				else if(val.Count>0)
				{
						db.CloseDB();
						skip ();
				}
				else
				{
						db.BasicQuery("delete from level"+bgt4_7.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt4_7.level+"_id = "+bgt4_7.bugtong_id+")");
						db.BasicQuery("insert into level"+bgt4_7.level+"_score(profile_id,bugtong"+bgt4_7.level+"_id,score"+bgt4_7.level+"_time,score"+bgt4_7.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt4_7.myTimer.ToString("F0")+"', 'Active')");
						db.CloseDB();
						Application.LoadLevel("lvl"+bgt4_7.level+"_bugtong"+bugtong_id+"");
				}
		}
}
