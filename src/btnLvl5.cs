/*
 * Starts level 5. With no level5_score rows for the user, it inserts one for a random riddle with
 * time '150' and status 'Active' and loads that scene. Otherwise it loads the scene for the user's
 * 'Active' row, or only logs a message when none remains.
 */
using System;
using System.Collections;
using UnityEngine;

public class btnLvl5 : MonoBehaviour
{
    public Texture clicked, unclicked;
    float bugtong_id;


    void Start()
    {

    }
    void Update()
    {

    }
    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        maglaro();
    }

    void maglaro()
    {
        // With bgtLast at 31, the integer Random.Range gives ids 1 to 30.
        bugtong_id = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        ArrayList dbtong = db.SingleSelectWhere("level5_score", "*", "profile_id", "=", profile_check.user_id.ToString());
        if (dbtong.Count < 1)
        {
            db.BasicQuery("insert into level5_score(profile_id,bugtong5_id,score5_time,score5_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '150', 'Active')");
            db.CloseDB();
            Application.LoadLevel("lvl5_bugtong" + bugtong_id);
        }
        else
        {
            // Looks for an unfinished riddle; solved ones are marked 'Deactive' by bgt1.
            ArrayList dbtong2 = db.SingleSelectWhereTwo("level5_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score5_status", "=", "'Active'");
            db.CloseDB();
            if (dbtong2.Count < 1)
            {
                Debug.Log("bugtong 5 tapos na");
            }
            else
            {
                // Column 2 of the score row is used as the riddle id in the scene name.
                Application.LoadLevel("lvl5_bugtong" + dbtong2[2]);
            }
        }
    }
}
