/*
 * Runs one riddle screen for riddle 8 of level 1, with ten answer slots. Start reads the riddle
 * text, its answer word, the active profile's coins and its saved remaining time from bugtong.db.
 * Each frame Update counts the timer down and rebuilds an answer string from the slot materials.
 * On a match it awards points, marks the riddle 'Deactive' and picks a next riddle through
 * chkBgtNum, sunod and rand. A full but wrong answer plays a sound and clears the slots the player
 * filled. The static fields are shared with the bgt8 button scripts, and pause or quit writes the
 * timer and coins back.
 */
using UnityEngine;
using System;
using System.Collections;

public class bgt8 : MonoBehaviour {
    public TextMesh txtBugtong1;
    /// <summary>
    /// word1 holds the answer read from the database; ans is rebuilt from the slots on every frame
    /// and compared with it.
    /// </summary>
    string bugtong1,word1,ans;

    public Material empty_box;

    public TextMesh txtCoins, txtSeconds, txtSec;
    public GameObject correct_bg;

	public static string profile_id;
    /// <summary>
    /// Static so the hint, skip and next-riddle scripts can read and change the coins, profile id,
    /// current and next riddle id and level without a reference to this component.
    /// </summary>
    public static int num_coin, bugtong_id, bugtong_nxt, level;
    /// <summary>
    /// Remaining seconds; Start replaces the 350 initializer with the value saved for this profile
    /// and riddle.
    /// </summary>
    public static float myTimer = 350;
    /// <summary>
    /// timer_start stops the countdown once the riddle is solved; anim_start lets the reward block
    /// run only on the first frame the answer matches.
    /// </summary>
    private bool timer_start = true, anim_start = true;

    public AudioClip narrator, wrong, correct;
    /// <summary>
    /// Static flag also written by bgt8_ltr_retrieve and bgt8_susunod: while true the correct clip
    /// has not played yet and the wrong clip may play.
    /// </summary>
    public static bool audio_wrong = true;

    /// <summary>
    /// ltr are the ten answer slots in reading order; ltr_choices are the ten letter tiles the
    /// player can place in them.
    /// </summary>
    public GameObject[] ltr = new GameObject[10];
    public GameObject[] coins = new GameObject[5];
    public ParticleSystem[] conf = new ParticleSystem[3];

    public GameObject[] ltr_choices = new GameObject[10];

	void Start () {
        Screen.SetResolution(480, 800, true);

        txtCoins.renderer.material.color = Color.black;
        txtSeconds.renderer.material.color = Color.black;
        txtSec.renderer.material.color = Color.black;

        level = 1; bugtong_id = 8;
        if (profile_check.narr_audio) AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);

        //### SELECT BUGTONG 1 + WORD ###
        dbAccess ff = GetComponent<dbAccess>();
        ff.OpenDB("bugtong.db");
        // Index 1 of the riddle row is the riddle text, in which every "LINE" marker becomes a
        // line break, and index 2 is the answer word.
        ArrayList yy = ff.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
        bugtong1 = yy[1].ToString();
        txtBugtong1.text = bugtong1.Replace("LINE", "\n");
        word1 = yy[2].ToString();

        //### SELECT COINS ###
        yy = ff.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
        // Column 3 of the row whose profile_status is 'Active' is the coin count, and column 0 is
        // the profile id used by every later query in this class.
        num_coin = Int32.Parse(yy[3].ToString());
        profile_id = yy[0].ToString();

        //### CHECK TIME ###
        yy = ff.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
        // Resumes from column 3 of this profile's score row for riddle 8, so leaving and coming
        // back keeps the clock where it was.
        myTimer = float.Parse(yy[3].ToString());
        ff.CloseDB();

    }

	void Update () {
        //### Coin Text ###
        txtCoins.text = num_coin.ToString();

        audio.volume = 0.5f;
        if (GameObject.Find("One shot audio") == null) //### Volume Control ###
        {
            audio.volume = 0.5f;
        }

        if (timer_start)
        {
            //### Game over Timer ###
            if (myTimer > 0)
            {
                // Time.deltaTime is the length of the last frame in seconds, so the timer loses
                // one per real second; "F0" rounds for display, e.g. 12.6 shows as 13.
                myTimer -= Time.deltaTime;
                txtSeconds.text = myTimer.ToString("F0");
            }
            if (myTimer <= 0)
            {
                // When time runs out the "timesup" scene is requested, the saved time for this
                // riddle is set back to 350 and the profile's remaining points are set to 0.
                Application.LoadLevel("timesup");

                dbAccess ff = GetComponent<dbAccess>();
                //update time score
                ff.OpenDB("bugtong.db");
                ff.BasicQuery("update level" + level + "_score set score" + level + "_time = (350) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                ff.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = " + profile_id);
                ff.CloseDB();
            }
        }

        //### CHECK ANSWER ###
        ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) + ltr[2].renderer.material.name.Substring(0, 1) + ltr[3].renderer.material.name.Substring(0, 1) + ltr[4].renderer.material.name.Substring(0, 1) + ltr[5].renderer.material.name.Substring(0, 1) + ltr[6].renderer.material.name.Substring(0, 1) + ltr[7].renderer.material.name.Substring(0, 1) + ltr[8].renderer.material.name.Substring(0, 1) + ltr[9].renderer.material.name.Substring(0, 1);
        // Each slot adds the first character of its material name, so slots holding materials
        // whose names begin with s, a, g and so on give ans "sag…"; the riddle counts as solved
        // only when all ten characters equal word1.
        if (ans == word1)
        {

            // Each frame moves correct_bg part of the way to a fixed position; the fraction
            // Time.time * 0.005 grows with time since startup and reaches 1 at 200 seconds, after
            // which it lands there at once.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);

            // Stopping the countdown keeps myTimer at the finishing time that the block below
            // saves.
            timer_start = false;
            if (anim_start)
            {
                // Runs once: adds 5 to total and remaining points, saves the finishing time
                // rounded to whole seconds and marks this riddle 'Deactive' for the profile, then
                // picks the next riddle and starts the coin animation one second later.
                dbAccess ff = GetComponent<dbAccess>();
                ff.OpenDB("bugtong.db");
                ff.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
                ff.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                // chkBgtNum runs after the 'Deactive' update, so its count already includes this
                // riddle.
                ff.CloseDB(); chkBgtNum();
                Invoke("anim1", 1);
            }


            //### Congrats Confetti ###
            conf[0].enableEmission = true;
            conf[1].enableEmission = true;
            conf[2].enableEmission = true;

            //### Correct Audio ###
            if (audio_wrong)
            {
                // The correct clip plays once, since audio_wrong stays false until
                // bgt8_ltr_retrieve takes a letter back out.
                audio.Stop();
                AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
                audio_wrong = false;
            }

            // Cleared after the first matching frame so the database reward and the coin animation
            // are not repeated.
            anim_start = false;
        }

        //### Wrong Audio ###
        else if (audio_wrong && ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[3].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[4].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[5].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[6].renderer.material.name.Substring(0, 9) != "empty_box"&& ltr[7].renderer.material.name.Substring(0, 9) != "empty_box"&& ltr[8].renderer.material.name.Substring(0, 9) != "empty_box"&& ltr[9].renderer.material.name.Substring(0, 9) != "empty_box")
        {
            // Reached only when no slot holds empty_box and ans differs from word1; the placement
            // counter in bgt8_ltr_click starts again from 0.
            AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
            bgt8_ltr_click.counter = 0;

            // A choice tile is shown and made clickable again when any slot the player filled
            // (collider still enabled) holds its letter; slots whose collider bgt8_hint_add
            // disabled keep their hint letter.
            for (int i = 0; i <= 9; i++)
            {
                for (int s = 0; s <= ltr.Length - 1; s++)
                {
                    if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
                    {
                        ltr_choices[i].renderer.enabled = true;
                        ltr_choices[i].collider.enabled = true;
                    }
                }
            }
            // Emptying the player-filled slots means the next frame finds an empty slot, so this
            // branch does not repeat until the slots are full again.
            for (int i = 0; i <= 9; i++)
            {
                if (ltr[i].collider.enabled)
                {
                    ltr[i].renderer.material = empty_box;
                }
            }
        }

        //### Back to main menu ###
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("main");
        }
    }
    //### INCREASE COINS iyon effect nun hihihihi ###
    void anim1()
    {
        // Coin reward chain: each step plays one coin's animation, destroys the previous coin and
        // schedules the next step 0.5 s later, so anim1 runs 1 s after the solve and anim6 at 3.5
        // s.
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
        // The displayed count goes up by 5 only here, after the animation, matching the 5 points
        // already written to the database at the solve.
        num_coin = num_coin + 5; 
    }

    //### KAPAG APP NI-CLOSE MAG UPDATE NG VAIRABLES ###
    void OnApplicationPause()
    {
        // Saves the remaining time as a quoted whole-second string and the remaining points from
        // the displayed coin text, which Start reads back next time.
        dbAccess ff = GetComponent<dbAccess>();
        ff.OpenDB("bugtong.db");
        ff.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
        ff.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
        ff.CloseDB();
    }

    void OnApplicationQuit()
    {
        dbAccess ff = GetComponent<dbAccess>();
        ff.OpenDB("bugtong.db");
        // Saves the same two values as OnApplicationPause.
        ff.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
        ff.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
        ff.CloseDB();
    }
     //-------------------------------------------------------------------------------------

    void sunod()
    { rand();
        // rand has already set bugtong_nxt; a score row for that riddle, keyed by
        // profile_check.user_id, is inserted as 'Active' with the current time only when none
        // exists, so an existing row keeps its saved time and status.
        dbAccess ff = GetComponent<dbAccess>();
        ff.OpenDB("bugtong.db");
        ArrayList nxt_cnt = ff.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
        if (nxt_cnt.Count < 1)
        {
            ff.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)" + "values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
            ff.CloseDB();            
        }
        else
        { ff.CloseDB(); }
    }

    void rand()
    {
        // The integer form of Random.Range leaves out its upper bound, so with bgtLast 20 the draw
        // is between 1 and 19.
        bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
        // Draws again when the pick equals the current riddle or when the profile already has it
        // 'Deactive', so the result is a riddle not yet solved.
        if (bugtong_nxt == bugtong_id)
        {
            rand();
        }
        else
        {
            dbAccess ff = GetComponent<dbAccess>();
            ff.OpenDB("bugtong.db");
            ArrayList chkAct = ff.SingleSelectWhereThree("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'", "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
            ff.CloseDB();

            if (chkAct.Count > 0) { rand(); }
        }
    }

    void chkBgtNum()
    {
        dbAccess ff = GetComponent<dbAccess>();
        ff.OpenDB("bugtong.db");
        // Counts the profile's 'Deactive' score rows; at 50 or more the "BatoPik" scene is
        // requested, and sunod still runs afterward to pick and record a next riddle.
        ArrayList chkBgtNum = ff.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");
        ff.CloseDB();

        if (chkBgtNum.Count >= 50)
        {
            Application.LoadLevel("BatoPik");
        }
        sunod();
    }

}
