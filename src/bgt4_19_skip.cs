/*
 * Skip button: chooses another riddle of the level at random and replaces the current riddle's
 * score row with an 'Active' row for the new one. The new row carries over the seconds left, and
 * the new riddle's scene is then loaded.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt4_19_skip : MonoBehaviour
{
	public Texture clicked, unclicked;
	float bugtong_id;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;

	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		skip ();

	}

	void skip()
	{
		// Random.Range with ints excludes bgtLast. The result is stored in a float, and a whole
		// float prints without decimals, so riddle 7 gives the scene name "lvl4_bugtong7".
		bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);

		dbAccess sc4 = GetComponent<dbAccess>();
		sc4.OpenDB ("bugtong.db");
		ArrayList bgt4 = sc4.SingleSelectWhereThree ("level" +bgt4_19.level+ "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" +bgt4_19.level+ "_status", "=", "'Deactive'", "bugtong" +bgt4_19.level+ "_id", "=", bugtong_id.ToString());
		
		// Retries by recursion while the pick is the current riddle or one the profile marked
		// 'Deactive', closing the database before each retry.
		if (bugtong_id == bgt4_19.bugtong_id) {
			sc4.CloseDB ();
			skip();
		} else if (bgt4.Count > 0) {
			sc4.CloseDB ();
			skip();
		} else {
			// Deleting the current row first leaves the skipped riddle without a score row for
			// this profile.
			sc4.BasicQuery ("delete from level" +bgt4_19.level+ "_score where (profile_id = " +profile_check.user_id+ ") and (bugtong" +bgt4_19.level+ "_id = "+ bgt4_19.bugtong_id +")");

			sc4.BasicQuery("insert into level" +bgt4_19.level+ "_score(profile_id,bugtong" +bgt4_19.level+ "_id,score" +bgt4_19.level+ "_time,score" +bgt4_19.level+ "_status)values(" +profile_check.user_id+ ", " 
			               +bugtong_id+ ", '" +bgt4_19.myTimer.ToString("F0")+ "', 'Active')");
			sc4.CloseDB ();
			Application.LoadLevel("lvl" +bgt4_19.level+ "_bugtong" + bugtong_id);
		}
	}
}
