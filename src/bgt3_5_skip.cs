/*
 * Skip button. It picks a random riddle other than the current one that this profile has not
 * marked 'Deactive', replaces the current score row with an 'Active' row for the pick carrying the
 * seconds left, and loads that riddle's scene.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt3_5_skip : MonoBehaviour {

    public Texture clicked, unclicked;
    /// <summary>
    /// Holds a whole number, so ToString gives digits only, such as "7", for the query and the
    /// scene name.
    /// </summary>
    float bugtong_id;

    void OnMouseDown(){
        gameObject.renderer.material.mainTexture = clicked;
    }
    
    void OnMouseUp(){
        gameObject.renderer.material.mainTexture = unclicked;
        skip ();   
    }
    
    void skip(){
        
        //for random number generator
        bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
        
        dbAccess db1 = GetComponent<dbAccess>();
        db1.OpenDB("bugtong.db");
        // The query runs before the equality test, so each retry opens and closes the database
        // once.
        var sqlQuery = db1.SingleSelectWhereThree("level"+bgt3_5.level+"_score", "*", "profile_id", "=",profile_check.user_id.ToString(), "score"+bgt3_5.level+"_status", "=", "'Deactive'", "bugtong"+bgt3_5.level+"_id", "=", bugtong_id.ToString());
        
        if(bugtong_id == bgt3_5.bugtong_id){
            db1.CloseDB();
            skip ();
        }
        else if(sqlQuery.Count > 0){
            db1.CloseDB();
            skip ();
        }
        else{
            // The current riddle's saved row is deleted before the new one is added. Scene names
            // follow "lvl" + level + "_bugtong" + id, e.g. "lvl3_bugtong7".
            db1.BasicQuery("delete from level"+bgt3_5.level+"_score where (profile_id = " + profile_check.user_id + ") and (bugtong"+bgt3_5.level+"_id = " + bgt3_5.bugtong_id + ")");
            db1.BasicQuery("insert into level"+bgt3_5.level+"_score(profile_id,bugtong"+bgt3_5.level+"_id,score"+bgt3_5.level+"_time,score"+bgt3_5.level+"_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt3_5.myTimer.ToString("F0") + "', 'Active')");
            db1.CloseDB();

            Application.LoadLevel ("lvl"+bgt3_5.level+"_bugtong" + bugtong_id);
        }
    }
    
}
