using UnityEngine;
using System.Collections;

public class bgt5_5_skip : MonoBehaviour {
	public Texture clicked, unclicked;
	private float bugtong_id;

	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}

	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		skip ();
	}

	/// <summary>
	/// Moves to a random riddle that is neither this one nor already solved, trying again until one
	/// is found.
	/// </summary>
	void skip(){
		bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);
		dbAccess dbquery = GetComponent<dbAccess>();
		ArrayList arr_score_exist = new ArrayList();
		dbquery.OpenDB("bugtong.db");
		arr_score_exist = dbquery.SingleSelectWhereThree("level"+bgt5_5.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+bgt5_5.level+"_status", "=", "'Deactive'", "bugtong"+bgt5_5.level+"_id", "=", bugtong_id.ToString());
		if (bugtong_id == bgt5_5.bugtong_id)
		{
			dbquery.CloseDB();
			skip ();
		}
		else if (arr_score_exist.Count > 0)
		{
			dbquery.CloseDB();
			skip ();			
		}
		else
		{
			// The current riddle's score row is deleted, leaving it unsolved, and a new 'Active'
			// row for the target carries over the remaining time.
			dbquery.BasicQuery("delete from level"+bgt5_5.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_5.level+"_id = "+bgt5_5.bugtong_id+")");
			dbquery.BasicQuery("insert into level"+bgt5_5.level+"_score(profile_id,bugtong"+bgt5_5.level+"_id,score"+bgt5_5.level+"_time,score"+bgt5_5.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_5.myTimer.ToString("F0")+"', 'Active')");
			dbquery.CloseDB();
			// Scene names must follow lvl{level}_bugtong{id}.
			Application.LoadLevel("lvl"+bgt5_5.level+"_bugtong"+bugtong_id);
		}
	}
}
