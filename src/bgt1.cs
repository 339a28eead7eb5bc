/*
 * Runs one riddle screen. Start loads the riddle text, the answer word, the active profile's coins
 * and the saved time left from bugtong.db. Update counts the time down and compares the four
 * answer slots with the word. A match stores the score, picks and registers the next riddle
 * through chkBgtNum, sunod and rand, and starts a coin animation chain. Four filled slots that
 * don't match send their letters back to the choice tiles. The static fields here are read and
 * written by the other bgt1_ and button scripts.
 */
using System;
using System.Collections;
using UnityEngine;



public class bgt1 : MonoBehaviour
{
    public TextMesh txtBugtong1;
    /// <summary>
    /// word1 is the answer from column 2 of the riddle row; ans is rebuilt from the slots every
    /// frame.
    /// </summary>
    string bugtong1, word1, ans;
    public TextMesh txtCoins, txtSeconds, txtSec;
    /// <summary>
    /// Each slot's letter is the first character of its material name; a name starting with
    /// "empty_box" marks an empty slot.
    /// </summary>
    public GameObject[] ltr = new GameObject[4];
    public Material empty_box;
    public GameObject correct_bg, luck_box, x_box;
    public GameObject[] coins = new GameObject[5];
    public ParticleSystem[] conf = new ParticleSystem [3];
    public static string profile_id;
    /// <summary>
    /// Start resets level and bugtong_id to 1. They build table and column names, so level 1
    /// addresses level1_bugtong, level1_score and bugtong1_id.
    /// </summary>
    public static int num_coin, bugtong_id, bugtong_nxt,level;
    public AudioClip narrator, wrong, correct;
    /// <summary>
    /// timer_start stops the countdown after a solve; anim_start lets the score writes and the coin
    /// chain run on the first matching frame only.
    /// </summary>
    bool timer_start = true, anim_start = true;
    public GameObject[] ltr_choices = new GameObject[8];

    public static float myTimer = 350;
    /// <summary>
    /// Cleared after the correct clip plays so it isn't repeated every frame. It also gates the
    /// wrong-answer reset, and bgt1_ltr_retrieve and bgt1_susunod set it again.
    /// </summary>
    public static bool audio_wrong = true;

    void Start()
    {
        Screen.SetResolution(480, 800, true);
        txtCoins.renderer.material.color = Color.black;
        txtSeconds.renderer.material.color = Color.black;
        txtSec.renderer.material.color = Color.black;
        level = 1;
        bugtong_id = 1;

        //play bugtong narration
        if (profile_check.narr_audio)
        {
            AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
        }

        //db
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");

        //select first bugtong from database
        ArrayList dbtong = db.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
        bugtong1 = dbtong[1].ToString();
        // Each "LINE" marker in the stored text becomes a line break in the TextMesh.
        txtBugtong1.text = bugtong1.Replace("LINE","\n");

        word1 = dbtong[2].ToString();

        //select coins from database
        dbtong = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
        num_coin = int.Parse(dbtong[3].ToString());
        profile_id = dbtong[0].ToString();

        //get timer from database
        dbtong = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
        myTimer = float.Parse(dbtong[3].ToString());
        db.CloseDB();


    }

    void Update()
    {
        txtCoins.text = num_coin.ToString();
       
        // PlayClipAtPoint creates a temporary object named "One shot audio". Once none exists,
        // this object's own AudioSource is set to half volume.
        if(!GameObject.Find("One shot audio"))
        {
            audio.volume = 0.5F;
        }

        if(timer_start)
        {
            if (myTimer > 0)
            {
                myTimer -= Time.deltaTime;
                txtSeconds.text = myTimer.ToString("F0");

            }

            // On expiry, the scene changes to timesup, the score row's time is reset to 350 and
            // the profile's remaining points are set to 0.
            if (myTimer <= 0)
            {
                Application.LoadLevel("timesup");

                dbAccess db2 = GetComponent<dbAccess>();
                db2.OpenDB("bugtong.db");
                db2.BasicQuery("update level" + level + "_score set score" + level + "_time = (350) where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
                db2.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = " + profile_id);
                db2.CloseDB();               
                              
            }
        }

        // Slot materials whose names start with s, u, n and a give "suna". An empty slot adds "e",
        // and the comparison is case-sensitive.
        ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) + ltr[2].renderer.material.name.Substring(0, 1) + ltr[3].renderer.material.name.Substring(0, 1);
        if (ans == word1)
        {
          
            // The Lerp factor grows with Time.time and is clamped at 1, so at Time.time 200 the
            // background snaps onto the target position.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07F, -6.589573e-07F, -0.5258341F), Time.time * .005F);
            
            timer_start = false;

            if(anim_start)
            {
               
                dbAccess db3 = GetComponent<dbAccess>();
                db3.OpenDB("bugtong.db");
                // A solve adds 5 to both the total and the remaining points; remaining points are
                // what num_coin is loaded from.
                db3.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + string.Empty);
                // Marking the row 'Deactive' is what rand, bgt1_skip and chkBgtNum treat as an
                // already solved riddle.
                db3.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                db3.CloseDB();

              

                // Runs after the update above so the riddle just solved counts toward the 50
                // checked there.
                chkBgtNum();               

                // Starts the chain anim1 to anim6 after 1 second, with 0.5 seconds per coin.
                Invoke("anim1", 1f);
            }

            conf[0].enableEmission = true;
            conf[1].enableEmission = true;
            conf[2].enableEmission = true;
            if(audio_wrong)
            {
                audio.Stop();
                AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
                audio_wrong = false;
            }
           
            

            anim_start = false;
        }
        else if (audio_wrong && ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[3].renderer.material.name.Substring(0, 9) != "empty_box")
        {
            AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
            bgt1_ltr_click.counter = 0;
            // A choice tile is restored when its letter matches a slot whose collider is still
            // enabled. Hint-filled slots have disabled colliders, so their letters stay placed.
            for (int a = 0; a <= 7; a++)
            {
                for (int s = 0; s <= ltr.Length - 1; s++)
                {
                    if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[a].renderer.material.name.Substring(0,1))
                    {
                        ltr_choices[a].renderer.enabled = true;
                        ltr_choices[a].collider.enabled = true;
                    }
                }
            }
            for (int i = 0; i <= 3; i++)
            {
                if(ltr[i].collider.enabled == true)
                {
                    ltr[i].renderer.material = empty_box;
                }
               
            }     
        
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("main");
        }

    }

    /// <summary>
    /// Each step plays one coin's animation, destroys the previous coin and schedules the next step
    /// with Invoke.
    /// </summary>
    void anim1()
    {
        coins[0].animation.Play();
        Invoke("anim2", .5f);
    }

    void anim2()
    {
        Destroy(coins[0]);
        coins[1].animation.Play();
        Invoke("anim3", .5f);
    }

    void anim3()
    {
        Destroy(coins[1]);
        coins[2].animation.Play();
        Invoke("anim4", .5f);
    }

    void anim4()
    {
        Destroy(coins[2]);
        coins[3].animation.Play();
        Invoke("anim5", .5f);
    }

    void anim5()
    {
        Destroy(coins[3]);
        coins[4].animation.Play();
        Invoke("anim6", .5f);
    }

    void anim6()
    {
        Destroy(coins[4]);
        // Only the in-memory count rises here; the database already received +5 when the answer
        // matched.
        num_coin = num_coin + 5;
    }
    void OnApplicationPause()
    {
        
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
        // txtCoins.text is set from num_coin each Update, so the stored points equal the coins
        // shown.
        db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
        db.CloseDB();
    }
    void OnApplicationQuit()
    {
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
        db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
        db.CloseDB();
    }
    /// <summary>
    /// Adds an 'Active' score row, carrying the current time left, for the riddle rand picked,
    /// unless the user already has a row for it.
    /// </summary>
    void sunod()
    {
        rand();

        dbAccess db3 = GetComponent<dbAccess>();
        db3.OpenDB("bugtong.db");
        ArrayList dbtong3 = db3.SingleSelectWhereTwo("level" +level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
        if (dbtong3.Count < 1)
        {
            db3.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
            db3.CloseDB();
        }
        else
        {
            db3.CloseDB();
        }
    }
    /// <summary>
    /// Integer Random.Range excludes its upper bound, so a bgtLast of 31 gives 1 to 30. The draw
    /// repeats when it equals the current riddle or the user already has a 'Deactive' row for it.
    /// </summary>
    void rand()
    {
        bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
        if(bugtong_nxt == bugtong_id)
        {
            rand();
        }
        else
        {
            dbAccess db3 = GetComponent<dbAccess>();
            db3.OpenDB("bugtong.db");
            ArrayList dbtong3 = db3.SingleSelectWhereThree("level" +level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'", "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
            db3.CloseDB();
            if (dbtong3.Count > 0)
                rand();
        }
    }
    
    void chkBgtNum()
    {
        dbAccess db4 = GetComponent<dbAccess>();
        db4.OpenDB("bugtong.db");
        ArrayList dbtong5 = db4.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");
        db4.CloseDB();



        // At 50 or more solved riddles the BatoPik scene is requested, and sunod still runs
        // afterwards.
        if (dbtong5.Count >= 50)
        {
            Application.LoadLevel("BatoPik");
        }

        sunod();

    }
}
