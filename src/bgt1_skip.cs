/*
 * A skip button. It draws a riddle id and redraws while the id equals the current one or the user
 * has solved it. It then swaps the current score row for an 'Active' row for the new id and loads
 * that riddle's scene.
 */
using System;
using System.Collections;
using UnityEngine;

public class bgt1_skip : MonoBehaviour
{
    public Texture clicked, unclicked;
    /// <summary>
    /// Held as a float; an id of 7 still prints as "7" in the queries and the scene name.
    /// </summary>
    float bugtong_id;

   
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
        bugtong_id = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
        dbAccess db3 = GetComponent<dbAccess>();
        db3.OpenDB("bugtong.db");
        ArrayList dbtong3 = db3.SingleSelectWhereThree("level" + bgt1.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + bgt1.level + "_status", "=", "'Deactive'", "bugtong" + bgt1.level + "_id", "=", bugtong_id.ToString());

        // Each redraw closes this connection before skip() opens a new one.
        if (bugtong_id == bgt1.bugtong_id)
        {
            db3.CloseDB();
            skip();
        }
        else if (dbtong3.Count > 0)
        {
            //bugtong with the corrsponding id is already played
            db3.CloseDB();
            skip();
        }
        else
        {
            //delete the current bugtong in the database that was played
            db3.BasicQuery("delete from level" + bgt1.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt1.level + "_id = " + bgt1.bugtong_id + ")");
           
            //add the new random bugtong
            db3.BasicQuery("insert into level" + bgt1.level + "_score(profile_id,bugtong" + bgt1.level + "_id,score" + bgt1.level + "_time,score" + bgt1.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt1.myTimer.ToString("F0") + "', 'Active')");
            // The new row keeps the current time left. The deleted row is keyed by
            // bgt1.bugtong_id, the riddle being skipped.
            db3.CloseDB();
            // Scene names follow "lvl" + level + "_bugtong" + id, for example lvl1_bugtong7.
            Application.LoadLevel("lvl" + bgt1.level + "_bugtong" + bugtong_id);
        }
    }
}
