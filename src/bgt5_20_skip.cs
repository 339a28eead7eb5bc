/*
 * Skip button: draws a random riddle that is neither the current one nor solved by this user,
 * moves the user's score row to it with the time left, and loads that riddle's scene.
 */
using UnityEngine;
using System;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt5_20_skip : MonoBehaviour {

    public Texture clicked;
    public Texture unclicked;
    
    /// <summary>
    /// The drawn riddle id; as text it goes into the query and the scene name, so 7 gives
    /// "lvl5_bugtong7".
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
        // The int form of Random.Range returns 1 to bgtLast - 1.
        bugtong_id = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
        
        dbAccess db = GetComponent<dbAccess>();        
        db.OpenDB("bugtong.db");
        // The solved check runs before the same-riddle check, so the database is opened on every
        // draw.
        ArrayList check_results = db.SingleSelectWhereThree("level"+bgt5_20.level+"_score",
                                                          "*",
                                                          "profile_id",
                                                          "=",
                                                          profile_check.user_id.ToString(),
                                                          "score"+bgt5_20.level+"_status",
                                                          "=",
                                                          "'Deactive'",
                                                          "bugtong"+bgt5_20.level+"_id",
                                                          "=",
                                                          bugtong_id.ToString());
        
        // Either rejection closes the database and draws again through a recursive call.
        if (bugtong_id == bgt5_20.bugtong_id)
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
            // Deleting first leaves the current riddle with no score row for this user; the new
            // row gets the same time left, so skipping keeps the clock running.
            db.BasicQuery("delete from level"+bgt5_20.level+"_score where " +
                          "(profile_id = "+profile_check.user_id+") and " +
                          "(bugtong"+bgt5_20.level+"_id = "+bgt5_20.bugtong_id+")");
            db.BasicQuery("insert into level"+bgt5_20.level+"_score" +
                          "(profile_id,bugtong" + bgt5_20.level + "_id,score"+bgt5_20.level+"_time,score"+bgt5_20.level+"_status)" +
                          "values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_20.myTimer.ToString("F0") +"', 'Active')");
            db.CloseDB();
            
            Application.LoadLevel("lvl"+bgt5_20.level+"_bugtong"+bugtong_id);
        }
    }
}
