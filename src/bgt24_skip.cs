/*
 * Picks a random puzzle other than the current one that this profile has not marked Deactive. It
 * moves the profile's score row to that puzzle with the remaining time, then loads that puzzle's
 * scene.
 */
using UnityEngine;
using System;
using System.Collections;

public class bgt24_skip : MonoBehaviour
{
  public Texture clicked;
  public Texture unclicked;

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
    // The integer draw prints without decimals, so 7 leads to the scene lvl1_bugtong7 while level
    // is 1.
    bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);

    dbAccess db = GetComponent<dbAccess>();
    db.OpenDB("bugtong.db");

    ArrayList val = db.SingleSelectWhereThree("level"+bgt24.level+"_score","*","profile_id","=", profile_check.user_id.ToString(),"score"+bgt24.level+"_status","=","'Deactive'", "bugtong"+bgt24.level+"_id","=",bugtong_id.ToString());

    // On the current id or a Deactive one, the database is closed before drawing again.
    if(bugtong_id == bgt24.bugtong_id)
    {
      db.CloseDB();

      skip();
    }
    else if(val.Count > 0)
    {
      db.CloseDB();

      skip();
    }
    else
    {
      // The current puzzle's row is deleted and a row for the new id takes the time, which that
      // puzzle's Start then reads.
      db.BasicQuery("delete from level"+bgt24.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt24.level+"_id = "+bgt24.bugtong_id+")");
      db.BasicQuery("insert into level"+bgt24.level+"_score(profile_id,bugtong"+bgt24.level+"_id,score"+bgt24.level+"_time,score"+bgt24.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt24.myTimer.ToString("F0")+"', 'Active')");

      db.CloseDB();

      Application.LoadLevel("lvl"+bgt24.level+"_bugtong"+bugtong_id);
    }
  }
}
