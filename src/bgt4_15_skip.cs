/*
 * Skip button. On release it draws a riddle id from Random.Range(1, btnMaglaro_click.bgtLast) and
 * redraws recursively while the id equals bgt4_15.bugtong_id or this user has a 'Deactive' row for
 * it. It then replaces the current riddle's score row with an 'Active' row for the new id and
 * loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt4_15_skip : MonoBehaviour
{
		public Texture clicked;
		public Texture unclicked;

		float bugtong_id;

		void OnMouseDown ()
		{
				gameObject.renderer.material.mainTexture = clicked;
		}
		
		void OnMouseUp ()
		{
				gameObject.renderer.material.mainTexture = unclicked;

				skip ();
		}

		void skip ()
		{
				bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);
		
				dbAccess dbManager = GetComponent<dbAccess> ();
				dbManager.OpenDB ("bugtong.db");
		
				ArrayList match3 = dbManager.SingleSelectWhereThree ("level" + bgt4_15.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score" + bgt4_15.level + "_status", "=", "'Deactive'", "bugtong" + bgt4_15.level + "_id", "=", bugtong_id.ToString ());
		
		
				// Each rejected draw closes the connection first, since the recursive call opens a
				// new one.
				if (bugtong_id == bgt4_15.bugtong_id) {
						dbManager.CloseDB ();
			
						skip ();
				} else if (match3.Count > 0) {
						dbManager.CloseDB ();
			
						skip ();
				}
		
				else {
						// Deleting first and then inserting moves the player's score row from
						// riddle 15 to the drawn id. The stored time is bgt4_15.myTimer formatted
						// by F0, so 120.4 is written as '120'.
						dbManager.BasicQuery ("delete from level" + bgt4_15.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt4_15.level + "_id = " + bgt4_15.bugtong_id + ")");
			
						dbManager.BasicQuery ("insert into level" + bgt4_15.level + "_score(profile_id,bugtong" + bgt4_15.level + "_id,score" + bgt4_15.level + "_time,score" + bgt4_15.level + "_status)" + "values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt4_15.myTimer.ToString ("F0") + "', 'Active')");
			
						dbManager.CloseDB ();

						// The scene name joins level and id, so level 4 with id 7 loads
						// lvl4_bugtong7.
						Application.LoadLevel ("lvl" + bgt4_15.level + "_bugtong" + bugtong_id);
				}
		}
}
