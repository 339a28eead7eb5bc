/*
 * Fills a score screen from player_profile: names go to txtMan and remaining points to txtIsk, one
 * per line. Escape returns to the main scene.
 */
using System.Collections;
using UnityEngine;

public class high_score : MonoBehaviour
{

    public TextMesh txtMan, txtIsk;

	void Start()
    {
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        ArrayList profile = db.SelectAnyHishScore("player_profile", "profile_name");
		for(int i=0;i<=profile.Count-1;i++)
        {
            txtMan.text = txtMan.text + profile[i].ToString() + "\n";
        }

        // Names and points come from two separate queries, so line i of each text pairs up only
        // when both queries return rows in the same order.
        ArrayList ptype = db.SelectAnyHishScore("player_profile", "profile_remain_points");
        for (int i = 0; i <= ptype.Count - 1; i++)
        {
            txtIsk.text = txtIsk.text + ptype[i].ToString() + "\n";
        }
        

        db.CloseDB();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("main");
        }
    }
}
