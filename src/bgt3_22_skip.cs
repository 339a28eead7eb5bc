using UnityEngine;
using System.Collections;

/// <summary>
/// Skips to a random unsolved riddle, moving the current riddle's score row to it with the
/// remaining time.
/// </summary>
public class bgt3_22_skip : MonoBehaviour {
	public Texture clicked;
	
	public Texture unclicked;
	
	float bugtong_id;
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		
		skip();
	}
	
	void skip()
	{
		// Float from the int overload, excluding bgtLast; it builds the scene name and SQL, so
		// whole numbers print with no decimals.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
			
		dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		
		dB.OpenDB("bugtong.db");
		
		ArrayList resultGet = dB.SingleSelectWhereThree("level" + bgt3_22.level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score" + bgt3_22.level + "_status","=","'Deactive'","bugtong" + bgt3_22.level + "_id","=",bugtong_id.ToString());
		
		// Rerolls by recursion on the current or a solved riddle; with none left this never
		// returns.
		if(bugtong_id == bgt3_22.bugtong_id)
		{
			dB.CloseDB();
			skip();
		}else if(resultGet.Count > 0)
		{
			dB.CloseDB();
			skip();
		}else{
		
		// Deletes the current riddle's row so it can be drawn again later with a fresh entry.
		dB.BasicQuery("delete from level" + bgt3_22.level + "_score where (profile_id = " + profile_check.user_id + ")" +
		" and (bugtong" + bgt3_22.level + "_id = " + bgt3_22.bugtong_id + ")");
		
		dB.BasicQuery("insert into level" + bgt3_22.level + "_score(profile_id,bugtong" + bgt3_22.level + "_id,score" + bgt3_22.level + "_time,score" + bgt3_22.level + "_status)" +
		"values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt3_22.myTimer.ToString("F0") + "', 'Active')");
		dB.CloseDB();
		
		Application.LoadLevel("lvl" + bgt3_22.level + "_bugtong" + bugtong_id);
		}
	}
}
