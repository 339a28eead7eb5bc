/*
 * Skip button. On release it draws a random riddle id from Random.Range(1,
 * btnMaglaro_click.bgtLast) and rejects the current riddle, or any riddle this user has marked
 * 'Deactive', by calling skip again. For an accepted id it deletes the current riddle's score row,
 * inserts an 'Active' row for the new id and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt4_14_skip : MonoBehaviour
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

		private void skip ()
		{
				bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);

				dbAccess dbManager = GetComponent<dbAccess> ();
				dbManager.OpenDB ("bugtong.db");

				ArrayList match3 = dbManager.SingleSelectWhereThree ("level" + bgt4_14.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score" + bgt4_14.level + "_status", "=", "'Deactive'", "bugtong" + bgt4_14.level + "_id", "=", bugtong_id.ToString ());

				// Each rejected draw closes the database before recursing, because the recursive
				// call opens it again.
				if (bugtong_id == bgt4_14.bugtong_id) {
						dbManager.CloseDB ();

						skip ();
				}

				else if (match3.Count > 0) {
						dbManager.CloseDB ();

						skip ();
				}

				else {
						// The delete runs before the insert. The new row carries bgt4_14.myTimer
						// formatted by F0 as whole seconds, so 87.6 is stored as '88'.
						dbManager.BasicQuery ("delete from level" + bgt4_14.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt4_14.level + "_id = " + bgt4_14.bugtong_id + ")");
				
						dbManager.BasicQuery ("insert into level" + bgt4_14.level + "_score(profile_id,bugtong" + bgt4_14.level + "_id,score" + bgt4_14.level + "_time,score" + bgt4_14.level + "_status)" + "values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt4_14.myTimer.ToString ("F0") + "', 'Active')");
		
						dbManager.CloseDB ();

						// The scene name joins level and id, so level 4 with id 12 loads
						// lvl4_bugtong12.
						Application.LoadLevel ("lvl" + bgt4_14.level + "_bugtong" + bugtong_id);
				}
		}
}
