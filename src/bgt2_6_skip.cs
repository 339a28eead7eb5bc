using UnityEngine;
using System.Collections;

/// <summary>
/// Skip button: replaces the current riddle's score row with an Active row for another unsolved
/// riddle and loads its scene.
/// </summary>
public class bgt2_6_skip : MonoBehaviour
{
    public Texture clicked, unclicked;
    private float bugtong_id;

    void OnMouseDown()
    {
        renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        renderer.material.mainTexture = unclicked;
        skip();
    }

    void skip()
    {
        // Float holding an int draw from 1 to bgtLast - 1; the scene name is built from it.
        bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);

        dbAccess DB = GetComponent<dbAccess>();
        DB.OpenDB("bugtong.db");
        ArrayList rowList = DB.SingleSelectWhereThree("level" + bgt2_6.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + bgt2_6.level + "_status", "=", "'Deactive'", "bugtong" + bgt2_6.level + "_id", "=", bugtong_id.ToString());
        // Redraws while it hits the current riddle or a solved one.
        if ((bugtong_id == bgt2_6.bugtong_id) || (rowList.Count > 0))
        {
            DB.CloseDB();
            skip();
        }
        else
        {
            // Deleting the current row keeps it unsolved and pickable again later.
            DB.BasicQuery("delete from level" + bgt2_6.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt2_6.level + "_id = " + bgt2_6.bugtong_id + ")");
            // The new riddle inherits the time left on the current one.
            DB.BasicQuery("insert into level" + bgt2_6.level + "_score(profile_id,bugtong" + bgt2_6.level + "_id,score" + bgt2_6.level + "_time,score" + bgt2_6.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + (bgt2_6.myTimer.ToString("F0")) + "', 'Active')");
            DB.CloseDB();
            Application.LoadLevel("lvl" + bgt2_6.level + "_bugtong" + bugtong_id);
        }
    }
}
