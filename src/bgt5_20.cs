/*
 * Runs one fixed level-five riddle screen with an eight-letter answer. Start reads the riddle,
 * answer, active profile's coins and saved time left from the SQLite file. Update counts down,
 * rebuilds the guess from eight slots and checks it. A correct guess saves points and a solved
 * status once, chooses the next riddle through chkBgtNum, sunod and rand, and starts the coin
 * animation chain. A full wrong guess puts tiles back only for letters the player placed. The
 * public statics are shared with the bgt5_20 helper scripts and keep their values across scene
 * loads.
 */
using UnityEngine;
using System;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt5_20 : MonoBehaviour
{
    public TextMesh txtBugtong1;
    public Material empty_box;
    
    private string bugtong1;
    private string word1;
    /// <summary>
    /// Guess made from the first character of each of the eight slot materials; an empty slot adds
    /// "e".
    /// </summary>
    private string ans;
    
    public TextMesh txtCoins;
    public TextMesh txtSeconds;
    public TextMesh txtSec;
    public GameObject correct_bg;

    /// <summary>
    /// Read by the helper scripts: hint buttons spend num_coin and save it under profile_id; skip
    /// and susunod use level, bugtong_id and bugtong_nxt.
    /// </summary>
    public static string profile_id;
    public static int num_coin;
    public static int bugtong_id;
    public static int bugtong_nxt;
    public static int level;
    
    /// <summary>
    /// timer_start stops the countdown on the first correct frame; anim_start keeps the database
    /// writes and coin chain to a single run.
    /// </summary>
    private bool timer_start = true;
    private bool anim_start = true;
    /// <summary>
    /// The 150 is overwritten in Start by the stored time left, and skip passes this value on to
    /// the next riddle's row.
    /// </summary>
    public static float myTimer = 150f;
    /// <summary>
    /// While true, a full wrong guess triggers the wrong sound and reset, and a correct guess plays
    /// its clip and clears it; bgt5_20_ltr_retrieve and bgt5_20_susunod set it true again.
    /// </summary>
    public static bool audio_wrong = true;
    
    public AudioClip narrator;
    public AudioClip wrong;
    public AudioClip correct;
    
    /// <summary>
    /// Eight answer slots whose material names start with the held letter, or use the empty_box
    /// material.
    /// </summary>
    public GameObject[] ltr = new GameObject[8];
    public GameObject[] coins = new GameObject[5];
    public ParticleSystem[] conf = new ParticleSystem[3];


    /// <summary>
    /// The eight clickable letter tiles.
    /// </summary>
    public GameObject[] ltr_choices = new GameObject[8];

    void Start()
    {
        Screen.SetResolution(480, 800, true);
        txtCoins.renderer.material.color = Color.black;
        txtSeconds.renderer.material.color = Color.black;
        txtSec.renderer.material.color = Color.black;
        
        // level 5 and riddle 20 name the tables and columns used, e.g. level5_bugtong filtered on
        // bugtong5_id = 20.
        level = 5;
        bugtong_id = 20;
        if (profile_check.narr_audio)
        {
            AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
        }
        
        dbAccess db = GetComponent<dbAccess>();        
        db.OpenDB("bugtong.db");
        ArrayList all_records = db.SingleSelectWhere("level"+level+"_bugtong",
                                                     "*",
                                                     "bugtong"+level+"_id", 
                                                     "=",
                                                     bugtong_id.ToString());
        // Column 1 holds the riddle text, with "LINE" markers shown as line breaks; column 2 holds
        // the answer word.
        bugtong1 = all_records[1].ToString();
        txtBugtong1.text = bugtong1.Replace("LINE", "\n");
        word1 = all_records[2].ToString();
        
        // Column 0 of the 'Active' profile is its id and column 3 its coins; int.Parse throws on
        // non-numeric text.
        all_records = db.SingleSelectWhere("player_profile", 
                                           "*",
                                           "profile_status",
                                           "=",
                                           "'Active'");
        num_coin = int.Parse(all_records[3].ToString());
        profile_id = all_records[0].ToString();
        
        // Column 3 of this player's score row for riddle 20 is the time left.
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
        
        txtCoins.text = num_coin.ToString();
        
        // The temporary "One shot audio" object exists while a PlayClipAtPoint clip plays; without
        // one, the background returns to volume 0.5.
        if (!(GameObject.Find("One shot audio")))
        {
            audio.volume = 0.5f;
        }
        
        if (timer_start == true)
        {
            // Subtracts real frame time; the text shows whole seconds, so 12.4 displays as "12".
            if (myTimer > 0)
            {
                myTimer -= Time.deltaTime;
                txtSeconds.text = myTimer.ToString("F0");
            }
            // Requests the timesup scene and puts 150 back into the score row's time; the writes
            // run because LoadLevel returns to this method.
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

        
        // With slot materials starting "a" through "h" in order, the guess is "abcdefgh".
        ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) 
                + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1)
                + ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1)
                + ltr[6].renderer.material.name.Substring(0,1) + ltr[7].renderer.material.name.Substring(0,1);
        
        if (ans == word1)
        {
            // The blend factor is Time.time × 0.005, so at 40 s the panel moves 20% of the
            // remaining distance per frame, and Lerp caps the factor at 1.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-7f, -6.589573e-7f, -0.5258341f), Time.time * 0.005f);

            timer_start = false;
            // On the first correct frame only: +5 to total and remaining points, the time left
            // saved in whole seconds, and the riddle marked 'Deactive' so rand and skip pass over
            // it.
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
                
                // Chooses bugtong_nxt for the next button.
                chkBgtNum();

                // Steps of 1 s then 0.5 s each give the +5 coins from anim6 about 3.5 s after the
                // answer.
                Invoke("anim1", 1.0f);
            
            }
            conf[0].enableEmission = true;
            conf[1].enableEmission = true;
            conf[2].enableEmission = true;

            // Clearing the flag plays the correct clip once and keeps the wrong branch below from
            // acting.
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
            if (audio_wrong == true)
            {
                // Needs all eight slots filled; Substring(0,9) throws on material names shorter
                // than nine characters.
                if (ltr[0].renderer.material.name.Substring(0,9) != "empty_box" 
                    && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" 
                    && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" 
                    && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" 
                    && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" 
                    && ltr[5].renderer.material.name.Substring(0,9) != "empty_box" 
                    && ltr[6].renderer.material.name.Substring(0,9) != "empty_box" 
                    && ltr[7].renderer.material.name.Substring(0,9) != "empty_box")
                {                
                    AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
                    
                    // Resets the click counter shared with the tiles.
                    bgt5_20_ltr_click.counter = 0;
                    // A tile is shown again only when a slot that is not hint-locked holds a
                    // letter with the same first character. Tiles sharing a letter, such as "k"
                    // and "k1", both reappear when a slot holds that letter; a letter that sits
                    // only in a hint-locked slot stays hidden.
                    for (int x = 0; x <= 7; x++)
                    {
                        for (int s = 0; s <= ltr.Length - 1; s++)
                        {
                            if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1))
                            {
                                ltr_choices[x].renderer.enabled = true;
                                ltr_choices[x].collider.enabled = true;
                            }
                        }
                    }
                    // Empties the slots the player filled; hint-locked slots have their collider
                    // off and keep their letter, and the next frame sees empty slots so the reset
                    // doesn't repeat.
                    for (int x = 0; x <= 7; x++)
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
    /// Each step plays a coin animation, destroys the coin before it and schedules the next step by
    /// its method name via Invoke.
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
        // Updates only the in-memory count; the database got its +5 when the answer matched.
        num_coin += 5;
    }

    /// <summary>
    /// Writes the time left as quoted text and the displayed coin count, which mirrors num_coin
    /// from the last Update, for the active profile.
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
    /// Performs the same saves as OnApplicationPause on quit.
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
    /// After rand chooses bugtong_nxt, inserts an 'Active' score row with the current time left if
    /// this user has none for that riddle.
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
    /// Draws from 1 to bgtLast - 1, since the int form of Random.Range excludes the upper bound. A
    /// draw matching riddle 20 or a riddle marked 'Deactive' for this user triggers another
    /// recursive draw.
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
    /// With 50 or more solved riddles on this level the Finish scene is requested; sunod is called
    /// either way.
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
