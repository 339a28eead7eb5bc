using UnityEngine;
using System.Collections;

using Mono.Data.Sqlite; 

public class bgt4_1_skip : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	private float bugtong_id;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;

		skip();
	}

	void skip()
	{
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			
			ArrayList arrList5 = db.SingleSelectWhereThree("level" + bgt4_1.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(),"score" + bgt4_1.level +"_status","=", "'Deactive'","bugtong" + bgt4_1.level + "_id","=", bugtong_id.ToString());
		
			if (bugtong_id == bgt4_1.bugtong_id) {
				db.CloseDB();
				skip();
			} 
			else if (arrList5.Count > 0) 
			{
				db.CloseDB();
				skip();
			}
			else
			{
				db.BasicQuery("delete from level" + bgt4_1.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt4_1.level + "_id = " + bgt4_1.bugtong_id + ")");
				db.BasicQuery("insert into level" + bgt4_1.level + "_score(profile_id,bugtong" + bgt4_1.level + "_id,score" + bgt4_1.level + "_time,score" + bgt4_1.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt4_1.myTimer.ToString("F0") + "', 'Active')");
				db.CloseDB();

				Application.LoadLevel("lvl" + bgt4_1.level + "_bugtong" + bugtong_id);
			}
	}
}
