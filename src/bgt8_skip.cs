/*
 * Skip button: on release it draws a random riddle id that is not the current one and not already
 * 'Deactive' for the profile, retrying until one fits. It replaces the current riddle's score row
 * with a new 'Active' row for the drawn riddle, carrying over the remaining time. It then loads
 * that riddle's scene.
 */
using UnityEngine;
using System;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt8_skip : MonoBehaviour {
    public Texture clicked, unclicked;
    float bugtong_id;

    void OnMouseDown(){
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        skip();
    }

    void skip()
    {
        // With the integer form of Random.Range the draw is from 1 up to bgtLast − 1; the result
        // is kept in a float field.
        bugtong_id = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);

        dbAccess ff = GetComponent<dbAccess>();
        ff.OpenDB("bugtong.db");
        ArrayList chkBgtLast = ff.SingleSelectWhereThree("level" + bgt8.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + bgt8.level + "_status", "=", "'Deactive'", "bugtong" + bgt8.level + "_id", "=", bugtong_id.ToString());
        
        // The database stays open while the draw is checked and is closed before each retry.
        if (bugtong_id == bgt8.bugtong_id)
        {
            ff.CloseDB();
            skip();
        }
        else if (chkBgtLast.Count > 0) {
            ff.CloseDB();
            skip();}
        else
        {
            // Deleting the current row before the insert leaves the profile one 'Active' row per
            // skip, with the clock carried over.
            ff.BasicQuery("delete from level" + bgt8.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt8.level + "_id = " + bgt8.bugtong_id + ")");
            ff.BasicQuery("insert into level" + bgt8.level + "_score(profile_id,bugtong" + bgt8.level + "_id,score" + bgt8.level + "_time,score" + bgt8.level + "_status)" + "values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt8.myTimer.ToString("F0") + "', 'Active')");
            ff.CloseDB();
            // The scene name joins level and id, e.g. level 1 and riddle 12 give "lvl1_bugtong12".
            Application.LoadLevel("lvl" + bgt8.level + "_bugtong" + bugtong_id);
        }
    }
}
