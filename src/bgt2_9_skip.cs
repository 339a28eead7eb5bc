using UnityEngine;
using System.Collections;
 
public class bgt2_9_skip : MonoBehaviour {
	
	public Texture clicked;
    public Texture unclicked;
	private float bugtong_id;

    void OnMouseDown()
    {
      this.gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
      this.gameObject.renderer.material.mainTexture = unclicked;		
		skip();
    }
	
	void skip()
	{
		// Random.Range with int arguments excludes the upper bound, so ids run from 1 to bgtLast
		// minus 1.
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList dt = db.SingleSelectWhereThree("level"+bgt2_9.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),
		"score"+bgt2_9.level+"_status","=","'Deactive'","bugtong"+bgt2_9.level+"_id","=",bugtong_id.ToString());
		// Draws again if it picked the current riddle or one the profile already answered
		// ('Deactive'); if every other riddle is answered, this recursion never ends.
		if(bugtong_id == bgt2_9.bugtong_id)
		{
  			db.CloseDB();
			skip();
		}
		else if(dt.Count>0)
		{
  			db.CloseDB();
			skip();
		}
		else
		{
			// The current riddle's score row is removed before a fresh 'Active' row is made for
			// the new one, and the remaining time is carried over.
			db.BasicQuery("delete from level"+bgt2_9.level+"_score where (profile_id = "+ profile_check.user_id +") and (" +
					"bugtong"+bgt2_9.level+"_id = "+bgt2_9.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt2_9.level+"_score(profile_id," +
				"bugtong"+bgt2_9.level+"_id," +
				"score"+bgt2_9.level+"_time," +
				"score"+bgt2_9.level+"_status)" +
				"values("+profile_check.user_id+", " +
				""+bugtong_id+", " +
				"'"+bgt2_9.myTimer.ToString("F0")+"', 'Active')");
  			db.CloseDB();
			Application.LoadLevel("lvl"+bgt2_9.level+"_bugtong"+bugtong_id);
		}
	}
}
