/*
 * Skip button: draws a random riddle other than the current one and not solved by this user, moves
 * the score row there with the time left, and loads that scene.
 */
using UnityEngine;
using System;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt5_2_skip : MonoBehaviour {

    public Texture clicked;
    public Texture unclicked;
    
    /// <summary>
    /// Drawn riddle id; 3 becomes "3" in the query and the scene name "lvl5_bugtong3".
    /// </summary>
    private float bugtong_id;
    
    void OnMouseDown()
    {
        this.gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        this.gameObject.renderer.material.mainTexture = unclicked;

        //skip button action
        skip();
        
    }
    
    void skip()
    {
        // The int form of Random.Range yields 1 up to bgtLast - 1.
        bugtong_id = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
        
        dbAccess db = GetComponent<dbAccess>();        
        db.OpenDB("bugtong.db");
        // Queried on every draw, before the same-riddle test.
        ArrayList check_results = db.SingleSelectWhereThree("level"+bgt5_2.level+"_score",
                                                          "*",
                                                          "profile_id",
                                                          "=",
                                                          profile_check.user_id.ToString(),
                                                          "score"+bgt5_2.level+"_status",
                                                          "=",
                                                          "'Deactive'",
                                                          "bugtong"+bgt5_2.level+"_id",
                                                          "=",
                                                          bugtong_id.ToString());
        
        // A rejected draw closes the database and calls skip again.
        if (bugtong_id == bgt5_2.bugtong_id)
        {
            db.CloseDB();
            skip();
        }
        
        else if (check_results.Count > 0)
        {
            db.CloseDB();
            skip();
        }
        
        else
        {   
            // The current riddle's row is removed, then a new 'Active' row carries the same time
            // left to the drawn riddle, so skipping doesn't reset the timer.
            db.BasicQuery("delete from level"+bgt5_2.level+"_score where " +
                          "(profile_id = "+profile_check.user_id+") and " +
                          "(bugtong"+bgt5_2.level+"_id = "+bgt5_2.bugtong_id+")");
            db.BasicQuery("insert into level"+bgt5_2.level+"_score" +
                          "(profile_id,bugtong" + bgt5_2.level + "_id,score"+bgt5_2.level+"_time,score"+bgt5_2.level+"_status)" +
                          "values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_2.myTimer.ToString("F0") +"', 'Active')");
            db.CloseDB();
        
            Application.LoadLevel("lvl"+bgt5_2.level+"_bugtong"+bugtong_id);
        }
    }
}
