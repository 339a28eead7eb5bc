/*
 * Runs the riddle screen for riddle 9 of level 1, with six answer slots and eight letter tiles.
 * Start loads the riddle, answer, coins and saved time from bugtong.db. Update counts down,
 * compares the slot letters with the answer, rewards a match and clears wrong player-placed
 * letters. chkBgtNum, sunod and rand choose and record the next unsolved riddle. The static fields
 * are meant for the screen's button scripts, and pause or quit saves the timer and coin text.
 */
using UnityEngine;
using System;
using System.Collections;

public class bgt9 : MonoBehaviour {
    public TextMesh txtBugtong1;
    /// <summary>
    /// ans is rebuilt every frame from the six slots and compared with the answer word1 from the
    /// database.
    /// </summary>
    string bugtong1,word1,ans;

    public Material empty_box;

    public TextMesh txtCoins, txtSeconds, txtSec;
    public GameObject correct_bg;

	public static string profile_id;
    /// <summary>
    /// Static so other scripts can read and change coins, profile id, riddle ids and level without
    /// a component reference.
    /// </summary>
    public static int num_coin, bugtong_id, bugtong_nxt, level;
    /// <summary>
    /// The 350 default is overwritten in Start by the remaining time saved for this profile and
    /// riddle.
    /// </summary>
    public static float myTimer = 350;
    /// <summary>
    /// timer_start halts the countdown after solving; anim_start makes the reward run on only the
    /// first matching frame.
    /// </summary>
    private bool timer_start = true, anim_start = true;

    public AudioClip narrator, wrong, correct;
    /// <summary>
    /// True until the correct clip has played; also gates the wrong clip.
    /// </summary>
    public static bool audio_wrong = true;

    /// <summary>
    /// Six answer slots in reading order; ltr_choices below are the eight tiles that can fill them.
    /// </summary>
    public GameObject[] ltr = new GameObject[6];
    public GameObject[] coins = new GameObject[5];
    public ParticleSystem[] conf = new ParticleSystem[3];

    public GameObject[] ltr_choices = new GameObject[8];

	void Start () {
        Screen.SetResolution(480, 800, true);

        txtCoins.renderer.material.color = Color.black;
        txtSeconds.renderer.material.color = Color.black;
        txtSec.renderer.material.color = Color.black;

        level = 1; bugtong_id = 9;
        if (profile_check.narr_audio) AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);

        //### SELECT BUGTONG 1 + WORD ###
        dbAccess ff = GetComponent<dbAccess>();
        ff.OpenDB("bugtong.db");
        // Index 1 of the row is the riddle text with "LINE" markers turned into line breaks; index
        // 2 is the answer.
        ArrayList yy = ff.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
        bugtong1 = yy[1].ToString();
        txtBugtong1.text = bugtong1.Replace("LINE", "\n");
        word1 = yy[2].ToString();

        //### SELECT COINS ###
        yy = ff.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
        // Column 3 of the 'Active' profile row is the coin count and column 0 its id, used by
        // every later query in this class.
        num_coin = Int32.Parse(yy[3].ToString());
        profile_id = yy[0].ToString();

        //### CHECK TIME ###
        yy = ff.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
        // Column 3 of this profile's score row for riddle 9 is the saved remaining time, so the
        // clock resumes where it stopped.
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
                // Decreases by real seconds elapsed; "F0" shows whole seconds, e.g. 7.4 as 7.
                myTimer -= Time.deltaTime;
                txtSeconds.text = myTimer.ToString("F0");
            }
            if (myTimer <= 0)
            {
                // At zero the "timesup" scene is requested, this riddle's saved time is reset to
                // 350 and remaining points become 0.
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
        ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1);
        // Only the first character of each slot's material name counts, so six materials whose
        // names begin with the answer's letters in order make ans equal word1.
        if (ans == word1)
        {

            // The Lerp fraction Time.time * 0.005 grows with time since startup, reaching 1 at 200
            // seconds, when correct_bg lands on the fixed position.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);

            // Stopping the timer keeps myTimer at the finishing time saved below.
            timer_start = false;
            if (anim_start)
            {
                // One-time reward: 5 added to total and remaining points, the rounded finishing
                // time saved and the riddle marked 'Deactive', then the next riddle is chosen and
                // the coins animate after one second.
                dbAccess ff = GetComponent<dbAccess>();
                ff.OpenDB("bugtong.db");
                ff.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
                ff.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                // The 'Deactive' update comes first so chkBgtNum's count includes this riddle.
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
                // Plays once; audio_wrong stays false until a letter is taken back out of a slot.
                audio.Stop();
                AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
                audio_wrong = false;
            }

            // Prevents the database reward and coin animation from repeating on later frames.
            anim_start = false;
        }

        //### Wrong Audio ###
        else if (audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box")
        {
            // Reached only when all six slots hold letters and the answer is wrong;
            // bgt9_ltr_click's counter starts again from 0.
            AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
            bgt9_ltr_click.counter = 0;

            // Each of the eight tiles is shown again when a player-filled slot (collider still
            // enabled) holds its letter; slots with a disabled collider keep their letter.
            for (int i = 0; i <= 7; i++)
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
            // Clearing the player-filled slots leaves an empty slot, so this branch waits until
            // the slots are full again.
            for (int i = 0; i<= 5; i++)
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
        // Coin chain: each step plays a coin animation, destroys the previous coin and schedules
        // the next 0.5 s later, ending 3.5 s after the solve.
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
        // The shown coins rise by 5 only after the animation, matching the 5 already saved at the
        // solve.
        num_coin = num_coin + 5; 
    }

    //### KAPAG APP NI-CLOSE MAG UPDATE NG VAIRABLES ###
    void OnApplicationPause()
    {
        // Saves the remaining time as quoted whole seconds and the remaining points from the coin
        // text, for the next Start to read.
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
        // Quit saves the same two values as pause.
        ff.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
        ff.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
        ff.CloseDB();
    }
     //-------------------------------------------------------------------------------------

    void sunod()
    { rand();
        // bugtong_nxt comes from rand; a score row keyed by profile_check.user_id is inserted as
        // 'Active' with the current time only if the profile has none for that riddle.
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
        // Integer Random.Range excludes the upper bound, so bgtLast 20 yields 1 to 19.
        bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
        // Redraws on the current riddle or on one the profile has already marked 'Deactive'.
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
        // Counts the profile's 'Deactive' rows; 50 or more requests the "BatoPik" scene, and sunod
        // runs either way.
        ArrayList chkBgtNum = ff.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");
        ff.CloseDB();

        if (chkBgtNum.Count >= 50)
        {
            Application.LoadLevel("BatoPik");
        }
        sunod();
    }

}
