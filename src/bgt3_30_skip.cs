/*
 * Jumps to a random other puzzle of the current level. skip draws a candidate id and calls itself
 * again if the id equals the current bgt3_30.bugtong_id or the user already has a 'Deactive' score
 * row for it. Otherwise it deletes the current puzzle's score row and inserts an 'Active' row for
 * the new one, carrying over the remaining time. It then loads that puzzle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_30_skip : MonoBehaviour {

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
        // The lookup runs before the equality test so the connection is open on every branch; each
        // branch closes it before recursing or loading.
        ArrayList chkLvl1 =	db.SingleSelectWhereThree("level"+bgt3_30.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt3_30.level+"_status","=","'Deactive'","bugtong"+bgt3_30.level+"_id","=",bugtong_id.ToString());
        
		if(bugtong_id == bgt3_30.bugtong_id)
		{
            db.CloseDB();
			skip();
		}
		else if(chkLvl1.Count > 0)
		{
            db.CloseDB();
			skip();
		}else{
			db.BasicQuery("delete from level"+bgt3_30.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_30.level+"_id = "+bgt3_30.bugtong_id+")");
            // The new row starts with the time left on this puzzle, so skipping does not reset the
            // clock.
            db.BasicQuery("insert into level"+bgt3_30.level+"_score(profile_id,bugtong"+bgt3_30.level+"_id,score"+bgt3_30.level+"_time,score"+bgt3_30.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_30.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
			// Scene names follow lvl{level}_bugtong{id}; for example, level 3 and candidate 12
			// give lvl3_bugtong12.
			Application.LoadLevel("lvl"+bgt3_30.level+"_bugtong"+bugtong_id);
		}
    }
}
