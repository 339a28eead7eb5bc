/*
 * Skip button. It draws a random riddle id (from 1 to bgtLast-1), and retries recursively when the
 * id is the current riddle or already 'Deactive' for the user, closing the database before each
 * retry. Once an id is accepted, the current riddle's score row is deleted and an 'Active' row is
 * inserted for the new id with the current remaining time. It then loads that riddle's scene, for
 * example "lvl5_bugtong7".
 */
using UnityEngine;
using System.Collections;

public class bgt5_24_skip : MonoBehaviour {
    public Texture clicked;
    public Texture unclicked;
    /// <summary>
    /// Stored as a float but always drawn from the int Range overload, so ToString yields whole
    /// numbers such as "7".
    /// </summary>
    private float bugtong_id;

    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked as Texture;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked as Texture;
        skip();
    }

    void skip()
    {
        bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        // The lookup runs before the equality check below; its result is only used when the id
        // differs from the current riddle.
        ArrayList row = db.SingleSelectWhereThree("level" + bgt5_24.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + bgt5_24.level + "_status", "=", "'Deactive'", "bugtong" + bgt5_24.level + "_id", "=", bugtong_id.ToString());
        if (bugtong_id == bgt5_24.bugtong_id){
            db.CloseDB();
			skip ();
		}else{
            if (row.Count > 0){
				db.CloseDB();
				skip ();
			}else{
                db.BasicQuery("delete from level" + bgt5_24.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt5_24.level + "_id = " + bgt5_24.bugtong_id + ")");
                db.BasicQuery("insert into level" + bgt5_24.level + "_score(profile_id,bugtong" + bgt5_24.level + "_id,score" + bgt5_24.level + "_time,score" + bgt5_24.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt5_24.myTimer.ToString("F0") + "', 'Active')");
                db.CloseDB();
                Application.LoadLevel("lvl" + bgt5_24.level + "_bugtong" + bugtong_id); 
			}
		}
	}
}
