/*
 * Skip button. It picks a random unsolved riddle other than the current one and moves this user's
 * score row from the current riddle to it, keeping the remaining time. It then loads that riddle's
 * scene.
 */
using UnityEngine;
using System.Collections;

public class bgt2_19_skip : MonoBehaviour {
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
        // The int bounds exclude bgtLast. The result is stored in a float, which prints whole
        // values without decimals, so 7 gives the scene lvl2_bugtong7.
        bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        ArrayList getMaxScore = db.SingleSelectWhereThree("level" + bgt2_19.level + "_score", "*", "profile_id", "=",
            profile_check.user_id.ToString(), "score" + bgt2_19.level + "_status", "=", "'Deactive'",
            "bugtong"+ bgt2_19.level + "_id", "=", bugtong_id.ToString());

        // The lookup runs before this check, so every draw queries the database. Each retry closes
        // the connection here and reopens it in the recursive call.
        if(bugtong_id == bgt2_19.bugtong_id){
            db.CloseDB();
            skip();
        }
        else{
            if (getMaxScore.Count > 0)
            {
                db.CloseDB();
                skip();
            }
            else
            {
                // The current riddle's row is deleted rather than marked Deactive, so it is not
                // counted as solved.
                db.BasicQuery("delete from level" + bgt2_19.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt2_19.level + "_id = " + bgt2_19.bugtong_id + ")");
                db.BasicQuery("insert into level" + bgt2_19.level + "_score(profile_id,bugtong" + bgt2_19.level + "_id,score" + bgt2_19.level + "_time,score" + bgt2_19.level + "_status)values(" +
                    profile_check.user_id + ", " + bugtong_id + ", '" + bgt2_19.myTimer.ToString("F0") + "', 'Active')");
                db.CloseDB();
                Application.LoadLevel("lvl" + bgt2_19.level + "_bugtong" + bugtong_id + "");
            }
        }

    }
}
