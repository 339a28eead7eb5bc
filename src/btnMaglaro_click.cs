/*
 * Releasing the button restores its texture and loads the map scene.
 */
using System;
using System.Collections;
using UnityEngine;

public class btnMaglaro_click : MonoBehaviour
{
    public Texture clicked, unclicked;
    /// <summary>
    /// The exclusive upper bound that bgt1, bgt1_skip and btnLvl5 pass to Random.Range for riddle
    /// ids, so the value 31 allows ids 1 to 30.
    /// </summary>
    public static int bgtLast = 31;
    float bugtong_id;

    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        Application.LoadLevel("map");
    }

    void maglaro()
    {
        bugtong_id = UnityEngine.Random.Range(1, bgtLast);
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        ArrayList dbtong = db.SingleSelectWhere("level1_score", "*", "profile_id", "=", profile_check.user_id.ToString());
        if (dbtong.Count < 1)
        {
            db.BasicQuery("insert into level1_score(profile_id,bugtong1_id,score1_time,score1_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '350', 'Active')");
            db.CloseDB();
            Application.LoadLevel("lvl1_bugtong" + bugtong_id);
        }
        else
        {
            ArrayList dbtong2 = db.SingleSelectWhereTwo("level1_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score1_status", "=", "'Active'");
            db.CloseDB();
            if (dbtong2.Count < 1)
            {
                Debug.Log("bugtong 1 tapos na");
            }
            else
            {
                Application.LoadLevel("lvl1_bugtong" + dbtong2[2]);
            }
        }
    }
}
