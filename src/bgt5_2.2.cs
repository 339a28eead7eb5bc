/*
 * Runs one fixed level-five riddle screen. Start loads the riddle text, the answer word, the
 * active profile's coins and the saved time left from the SQLite file. Update then counts the time
 * down, rebuilds the guess from the answer slots each frame and compares it with the answer. A
 * correct guess writes points and a solved status once, picks the next riddle through chkBgtNum,
 * sunod and rand, and starts a timed chain of coin animations. The hint, skip, retrieve and
 * next-button scripts read and write the public statics, and being static, these keep their values
 * across scene loads.
 */
using UnityEngine;
using System;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt5_2 : MonoBehaviour
{
    public TextMesh txtBugtong1;
    public Material empty_box;
    
    private string bugtong1;
    private string word1;
    /// <summary>
    /// The guess built in Update from the first character of each slot's material name; an empty
    /// slot adds "e" from "empty_box".
    /// </summary>
    private string ans;
    
    public TextMesh txtCoins;
    public TextMesh txtSeconds;
    public TextMesh txtSec;
    public GameObject correct_bg;

    /// <summary>
    /// Filled from the database in Start. The hint scripts deduct from num_coin and save it under
    /// profile_id, and skip and susunod build the next scene name from level, bugtong_id and
    /// bugtong_nxt.
    /// </summary>
    public static string profile_id;
    public static int num_coin;
    public static int bugtong_id;
    public static int bugtong_nxt;
    public static int level;
    
    /// <summary>
    /// timer_start goes false on the first correct frame and freezes the countdown; anim_start lets
    /// the database writes and the coin chain run only on that first correct frame.
    /// </summary>
    private bool timer_start = true;
    private bool anim_start = true;
    /// <summary>
    /// The 150 is replaced in Start by the time stored in the score row; skip copies this value
    /// into the new riddle's row, so the time left carries over.
    /// </summary>
    public static float myTimer = 150f;
    /// <summary>
    /// While true, a full wrong guess plays the wrong clip and resets the board, and a correct
    /// guess plays the correct clip and clears the flag; the retrieve script and susunod set it
    /// back to true.
    /// </summary>
    public static bool audio_wrong = true;
    
    public AudioClip narrator;
    public AudioClip wrong;
    public AudioClip correct;
    
    /// <summary>
    /// Answer slots in order; each slot's material name begins with the letter it holds, or is the
    /// empty_box material when empty.
    /// </summary>
    public GameObject[] ltr = new GameObject[4];
    /// <summary>
    /// Played and destroyed one after another by anim1 to anim6 after a correct answer.
    /// </summary>
    public GameObject[] coins = new GameObject[5];
    public ParticleSystem[] conf = new ParticleSystem[3];


    /// <summary>
    /// Letter tiles the player clicks into slots; a full wrong guess shows and re-enables all of
    /// them.
    /// </summary>
    public GameObject[] ltr_choices = new GameObject[4];

    void Start()
    {
        Screen.SetResolution(480, 800, true);
        txtCoins.renderer.material.color = Color.black;
        txtSeconds.renderer.material.color = Color.black;
        txtSec.renderer.material.color = Color.black;
        
        // Fixed for this screen and used to build table and column names, so the riddle comes from
        // level5_bugtong where bugtong5_id = 2.
        level = 5;
        bugtong_id = 2;
        if (profile_check.narr_audio)
        {
            AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
        }
        
        // One dbAccess is opened, used for the three selects and closed at the end; the indexes
        // below read columns by position from each returned list.
        dbAccess db = GetComponent<dbAccess>();        
        db.OpenDB("bugtong.db");
        ArrayList all_records = db.SingleSelectWhere("level"+level+"_bugtong",
                                                     "*",
                                                     "bugtong"+level+"_id", 
                                                     "=",
                                                     bugtong_id.ToString());
        // Column 1 is the riddle text, with each "LINE" marker turned into a line break; column 2
        // is the answer word compared in Update.
        bugtong1 = all_records[1].ToString();
        txtBugtong1.text = bugtong1.Replace("LINE", "\n");
        word1 = all_records[2].ToString();
        
        // Finds the profile whose status is 'Active'; column 0 is its id and column 3 its coins,
        // and int.Parse throws if that text is not a whole number.
        all_records = db.SingleSelectWhere("player_profile", 
                                           "*",
                                           "profile_status",
                                           "=",
                                           "'Active'");
        num_coin = int.Parse(all_records[3].ToString());
        profile_id = all_records[0].ToString();
        
        // Loads this player's score row for this riddle; column 3 is the time left, parsed with
        // float.Parse.
        all_records = db.SingleSelectWhereTwo("level"+level+"_score",
                                              "*",
                                              "profile_id",
                                              "=",
                                              profile_id,
                                              "bugtong"+level+"_id",
                                              "=",
                                              bugtong_id.ToString());
        myTimer = float.Parse(all_records[3].ToString());
        db.CloseDB();
    }

    void Update()
    {
        
        // Redrawn every frame so hint purchases and the coins added by anim6 show at once.
        txtCoins.text = num_coin.ToString();
        
        // PlayClipAtPoint creates a temporary object named "One shot audio"; once none is left,
        // the background source goes back to half volume.
        if (!(GameObject.Find("One shot audio")))
        {
            audio.volume = 0.5f;
        }
        
        if (timer_start == true)
        {
            // At 60 fps each frame removes about 0.0167 s; the display rounds to whole seconds, so
            // 149.6 shows as "150".
            if (myTimer > 0)
            {
                myTimer -= Time.deltaTime;
                txtSeconds.text = myTimer.ToString("F0");
            }
            // When time runs out the timesup scene is requested and the score row's time is set
            // back to 150; LoadLevel returns, so the writes below still run in this frame.
            if (myTimer <= 0.0f)
            {
                Application.LoadLevel("timesup");
                
                dbAccess db = GetComponent<dbAccess>();
                db.OpenDB("bugtong.db");
                db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
                
                db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
                db.CloseDB();
            }
        }

        
        // Each slot adds the first character of its material name; slots holding materials that
        // start with "a", "b", "c", "d" give "abcd".
        ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) 
                + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1);
        
        if (ans == word1)
        {
            // Time.time counts seconds since the game started, so the blend factor grows with it.
            // At Time.time = 20 the panel covers 10% of the remaining distance each frame, and
            // from 200 s on Lerp clamps the factor to 1.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-7f, -6.589573e-7f, -0.5258341f), Time.time * 0.005f);

            timer_start = false;
            // The first correct frame adds 5 to both total and remaining points, stores the time
            // left in whole seconds and marks this riddle 'Deactive', which rand, skip and
            // chkBgtNum count as solved.
            if (anim_start == true)
            {
                dbAccess db = GetComponent<dbAccess>();
                db.OpenDB("bugtong.db");
                db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), " +
                              "profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");            
                db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", " +
                              "score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and " +
                              "(bugtong"+level+"_id = "+bugtong_id+")");
                db.CloseDB();
                
                // Sets bugtong_nxt before the next button can load it.
                chkBgtNum();

                // anim1 runs after 1 s and each later step 0.5 s after the one before, so anim6
                // adds the coins about 3.5 s after the answer.
                Invoke("anim1", 1.0f);
            
            }
            conf[0].enableEmission = true;
            conf[1].enableEmission = true;
            conf[2].enableEmission = true;

            // Also guards against restarting the correct clip each frame; once cleared, the
            // wrong-guess branch below stays idle as well.
            if (audio_wrong == true)
            {
                audio.Stop();
                AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
                audio_wrong = false;
            }

            anim_start = false;
        }
        else
        {
            // Acts only when every slot holds a letter; Substring(0,9) needs material names of at
            // least nine characters and throws on shorter ones.
            if (audio_wrong == true)
            {
                if (ltr[0].renderer.material.name.Substring(0,9) != "empty_box" 
                    && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" 
                    && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" 
                    && ltr[3].renderer.material.name.Substring(0,9) != "empty_box")
                {                
                    AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
                    
                    // Resets the shared click counter and shows every tile, then empties only
                    // slots whose collider is on. Hint-filled slots have their collider off and
                    // keep their letter. Afterwards some slots are empty, so this branch does not
                    // fire again on the next frame.
                    bgt5_2_ltr_click.counter = 0;
                    for (int x = 0; x <= 3; x++)
                    {
                        ltr_choices[x].renderer.enabled = true;
                        ltr_choices[x].collider.enabled = true;
                    }
                    for (int x = 0; x <= 3; x++)
                    {
                        if (ltr[x].collider.enabled == true)
                        {
                            ltr[x].renderer.material = empty_box;
                        }
                    }
                }
            }
        }
        
        if (Input.GetKeyDown (KeyCode.Escape)) 
        {
            Application.LoadLevel("main");
        }
        
    }
    
    
    /// <summary>
    /// Each step plays the next coin's animation, destroys the previous coin and schedules the
    /// following step by name with Invoke, so the method names must match those strings.
    /// </summary>
    void anim1()
    {
        coins[0].animation.Play();
        Invoke("anim2", 0.5f);
    }
    
    void anim2()
    {
        Destroy(coins[0]);
        coins[1].animation.Play();
        Invoke("anim3", 0.5f);
    }
    
    void anim3()
    {
        Destroy(coins[1]);
        coins[2].animation.Play();
        Invoke("anim4", 0.5f);
    }
    void anim4()
    {
        Destroy(coins[2]);
        coins[3].animation.Play();
        Invoke("anim5", 0.5f);
    }
    void anim5()
    {
        Destroy(coins[3]);
        coins[4].animation.Play();
        Invoke("anim6", 0.5f);
    }
    void anim6()
    {
        Destroy(coins[4]);
        // Added in memory only; the database already received +5 when the answer was found.
        num_coin += 5;
    }

    /// <summary>
    /// Stores the time left, quoted as text, and copies the shown coin count into
    /// profile_remain_points; txtCoins.text is num_coin as of the last Update.
    /// </summary>
    void OnApplicationPause()
    {
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"'" +
                      " where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");        
        db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
        db.CloseDB();
    }
    
    /// <summary>
    /// Repeats the OnApplicationPause writes when the app quits.
    /// </summary>
    void OnApplicationQuit()
    {
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"'" +
                      " where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");        
        db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
        db.CloseDB();
    }
    
    /// <summary>
    /// Ensures the next riddle has a score row: if this user has none for bugtong_nxt, one is
    /// inserted with the current time left and status 'Active', which that scene's Start then
    /// reads.
    /// </summary>
    void sunod()
    {
        rand();
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        ArrayList check_results = db.SingleSelectWhereTwo("level"+level+"_score",
                                                          "*",
                                                          "profile_id",
                                                          "=",
                                                          profile_check.user_id.ToString(),
                                                          "bugtong"+level+"_id",
                                                          "=",
                                                          bugtong_nxt.ToString());
        
        if (check_results.Count < 1)
        {
            db.BasicQuery("insert into level"+level+"_score" +
                          "(profile_id,bugtong" + level + "_id,score"+level+"_time,score"+level+"_status)" +
                          "values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0") +"', 'Active')");
            db.CloseDB();
        }
        
        else
        {
            db.CloseDB();
        }
    }
    
    /// <summary>
    /// The int form of Random.Range excludes the upper bound, so candidates run from 1 to bgtLast -
    /// 1. A draw equal to the current riddle, or one this user marked 'Deactive', is rejected and
    /// drawn again by a recursive call. Example: with bgtLast 4, current riddle 2 and riddle 1
    /// solved, only 3 is kept.
    /// </summary>
    void rand()
    {
        bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
        if (bugtong_nxt == bugtong_id)
        {
            rand();    
        }
        else
        {
            dbAccess db = GetComponent<dbAccess>();        
            db.OpenDB("bugtong.db");
            ArrayList check_results = db.SingleSelectWhereThree("level"+level+"_score",
                                                              "*",
                                                              "profile_id",
                                                              "=",
                                                              profile_check.user_id.ToString(),
                                                              "score"+level+"_status",
                                                              "=",
                                                              "'Deactive'",
                                                              "bugtong"+level+"_id",
                                                              "=",
                                                              bugtong_nxt.ToString());
            db.CloseDB();            
            if (check_results.Count > 0)
            {
                rand();
            }
        }
    }
    
    /// <summary>
    /// Counts this user's solved riddles on the level; at 50 or more the Finish scene is requested,
    /// but sunod still runs and prepares a next riddle.
    /// </summary>
    void chkBgtNum()
    {
        dbAccess db = GetComponent<dbAccess>();        
        db.OpenDB("bugtong.db");
        ArrayList check_results = db.SingleSelectWhereTwo("level"+level+"_score",
                                                          "*",
                                                          "profile_id",
                                                          "=",
                                                          profile_check.user_id.ToString(),
                                                          "score"+level+"_status",
                                                          "=",
                                                          "'Deactive'");
        db.CloseDB();
        
        if (check_results.Count >= 50)
        {
            Application.LoadLevel("Finish");
        }
        
        sunod();
    }
}
