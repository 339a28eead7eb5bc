/*
 * Skips to a random other puzzle of level bgt3_4.level. skip draws an id and calls itself again if
 * the id matches the current puzzle or the user already has a 'Deactive' score row for it.
 * Otherwise it replaces the current puzzle's score row with an 'Active' row for the new id,
 * carrying over the remaining time, and loads that scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_4_skip : MonoBehaviour {

	private float bugtong_id;
    public Texture clicked, unclicked;
	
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
        db.OpenDB ("bugtong.db");
        // The query runs before the checks so the connection is open on every branch, and each
        // branch closes it.
        ArrayList chkLvl1 =	db.SingleSelectWhereThree("level"+bgt3_4.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt3_4.level+"_status","=","'Deactive'","bugtong"+bgt3_4.level+"_id","=",bugtong_id.ToString());
        
		if(bugtong_id == bgt3_4.bugtong_id)
		{
            db.CloseDB();
			skip();
		}
		else if(chkLvl1.Count > 0)
		{
            db.CloseDB();
			skip();
		}else{

			db.BasicQuery("delete from level"+bgt3_4.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_4.level+"_id = "+bgt3_4.bugtong_id+")");
            // The remaining time moves with the player to the new puzzle's score row.
            db.BasicQuery("insert into level"+bgt3_4.level+"_score(profile_id,bugtong"+bgt3_4.level+"_id,score"+bgt3_4.level+"_time,score"+bgt3_4.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_4.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
			// For example, level 3 and id 7 load the scene lvl3_bugtong7.
			Application.LoadLevel("lvl"+bgt3_4.level+"_bugtong"+bugtong_id);
		}
    }
}
