/*
 * Runs one riddle screen. Start loads the riddle text, the answer word, the active profile and the
 * saved remaining time from bugtong.db. Update counts the timer down, spells the answer from the
 * first letter of each slot's material name, and reacts to a correct answer or to a full wrong
 * one. The static fields (num_coin, profile_id, level, bugtong_id, bugtong_nxt, myTimer,
 * audio_wrong) are read and written by the hint, letter, skip and susunod scripts of this screen.
 * A correct answer writes the reward once and prepares the next riddle through chkBgtNum, sunod
 * and rand, then runs the coin chain anim1 to anim6.
 */
using UnityEngine;
using System.Collections;

public class bgt2_19 : MonoBehaviour {
    public TextMesh txtBugtong1;
    public Material empty_box;
    private string bugtong1;
    private string word1;
    private string ans;
    public TextMesh txtCoins;
    public TextMesh txtSeconds;
    public TextMesh txtSec;
    public GameObject correct_bg;
    /// <summary>
    /// Answer slots. Each slot's material name starts with the letter it shows, or with empty_box
    /// while it is unfilled.
    /// </summary>
    public GameObject[] ltr = new GameObject[8];
    public GameObject[] coins = new GameObject[5];
    public ParticleSystem[] conf = new ParticleSystem[3];
    /// <summary>
    /// Remaining seconds. Start replaces the 300 with the time saved in this riddle's score row.
    /// </summary>
    public static float myTimer = 300;
    /// <summary>
    /// Cleared on a correct answer, so the countdown and the time-out stop.
    /// </summary>
    private bool timer_start = true;
    /// <summary>
    /// Lets the reward writes and the coin chain start only on the first frame in which the answer
    /// matches.
    /// </summary>
    private bool anim_start = true;
    public static string profile_id;
    /// <summary>
    /// Selectable letter tiles. Each tile's material name also starts with its letter, and the
    /// wrong-answer reset matches on that letter.
    /// </summary>
    public GameObject[] ltr_choices = new GameObject[8];
    public static int num_coin;
    public static int bugtong_id;
    public static int bugtong_nxt;
    public AudioClip narrator;
    public AudioClip wrong;
    public AudioClip correct;
    /// <summary>
    /// The correct and wrong branches of Update run only while this is true. The correct branch
    /// clears it, and ltr_retrieve and susunod set it back.
    /// </summary>
    public static bool audio_wrong = true;
    public static int level;

    // Use this for initialization
    void Start()
	{
        Screen.SetResolution(480,800,true);

        txtCoins.renderer.material.color = Color.black;
        txtSeconds.renderer.material.color = Color.black;
        txtSec.renderer.material.color = Color.black;
        // level and bugtong_id build the table names and ids in every query here. For example,
        // level 2 gives level2_bugtong, level2_score and the column bugtong2_id.
        level = 2;
        bugtong_id = 19;
        if (profile_check.narr_audio)
        {
            AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
        }
        // execution of query
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        // Column 1 of the riddle row is the text, with LINE markers turned into line breaks.
        // Column 2 is the answer word that Update compares against.
        ArrayList getBgt = db.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=",bugtong_id.ToString());
        bugtong1 = getBgt[1].ToString();
        txtBugtong1.text = bugtong1.Replace("LINE", "\n");
        word1 = getBgt[2].ToString();

        // get player info
        getBgt = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
        // The Active profile row gives the profile id in column 0 and the coin count in column 3.
        num_coin = int.Parse(getBgt[3].ToString());
        profile_id = getBgt[0].ToString();
        // Column 3 of this profile's score row for the riddle is the saved time, so that row must
        // already exist. sunod or skip on the previous riddle inserts it with status Active.
        getBgt = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_id,
            "bugtong" + level + "_id", "=", bugtong_id.ToString());
        myTimer = float.Parse(getBgt[3].ToString());
        db.CloseDB();
    }

	// Update is called once per frame
	void Update ()
	{
        txtCoins.text = num_coin.ToString();
        // PlayClipAtPoint creates a temporary object named One shot audio. The looping source is
        // set to half volume only while no such object exists.
        if(!GameObject.Find("One shot audio")){
            audio.volume = .5f;
        }
        if (timer_start)
        {
            if (myTimer > 0)
            {
                myTimer -= Time.deltaTime;
                // F0 rounds to whole seconds, so 12.6 seconds left shows as 13.
                txtSeconds.text = myTimer.ToString("F0");
            }
            // On time-out the timesup scene is requested first. The writes below still run in this
            // call: they store a time of 300 and copy the profile's levelscore1 column back into
            // remain points.
            if (myTimer <= 0)
            {
                Application.LoadLevel("timesup");
                dbAccess db = GetComponent<dbAccess>();
                db.OpenDB("bugtong.db");
                db.BasicQuery("update level"+ level + "_score set score" + level + "_time = (300)" +
                " where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                // re-load back initial points
                db.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
                db.CloseDB();
            }
        }

        // An empty slot adds e. The string therefore equals word1 only when all eight slots hold
        // the right letters in order.
        ans = ltr[0].renderer.material.name.Substring(0,1) +
        ltr[1].renderer.material.name.Substring(0, 1) +
        ltr[2].renderer.material.name.Substring(0, 1) +
        ltr[3].renderer.material.name.Substring(0, 1) +
        ltr[4].renderer.material.name.Substring(0, 1) +
        ltr[5].renderer.material.name.Substring(0, 1) +
        ltr[6].renderer.material.name.Substring(0, 1) +
        ltr[7].renderer.material.name.Substring(0, 1);

        if (ans == word1)
        {
            // Moves correct_bg toward its target each frame. The blend factor Time.time * .005
            // reaches 1 once Time.time is 200.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(0 + -4.8325e-07f, 0 + -6.589573e-07f, 0 + -0.5258341f), Time.time * .005f);
            timer_start = false;
            // These writes run once. They add 5 to total and remaining points, store the time
            // left, and mark this riddle Deactive, which is the status rand, skip and chkBgtNum
            // count as solved.
            if (anim_start)
            {
                dbAccess db = GetComponent<dbAccess>();
                db.OpenDB("bugtong.db");
                db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
                db.BasicQuery("update level"+ level + "_score set score" + level + "_time = " + myTimer.ToString("F0") +
                ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                db.CloseDB();

                chkBgtNum();
                // The coin chain starts one second later and finishes 3.5 seconds after the
                // answer, when anim6 adds the 5 coins.
                Invoke("anim1", 1.0f);
            }
            conf[0].enableEmission = true;
            conf[1].enableEmission = true;
            conf[2].enableEmission = true;
            // Plays the correct clip once. Clearing audio_wrong also stops the wrong-answer branch
            // from running afterwards.
            if (audio_wrong)
            {
                audio.Stop();
                AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
                audio_wrong = false;
            }
            anim_start = false;
        }
        else if (audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
            ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" &&
            ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" &&
            ltr[3].renderer.material.name.Substring(0, 9) != "empty_box" &&
            ltr[4].renderer.material.name.Substring(0, 9) != "empty_box" &&
            ltr[5].renderer.material.name.Substring(0, 9) != "empty_box" &&
            ltr[6].renderer.material.name.Substring(0, 9) != "empty_box" &&
            ltr[7].renderer.material.name.Substring(0, 9) != "empty_box"
            )
        {
            // Reached when no slot starts with empty_box yet the word is wrong. The letter-click
            // counter goes back to 0.
            AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
            bgt2_19_ltr_click.counter = 0;
            // Re-shows each choice whose letter sits in a slot the player filled, that is, a slot
            // whose collider is still enabled. If one placed slot shows a letter that two choices
            // share, both choices come back.
            for (int i=0;i<=7;i++){
                for (int s = 0; s <= ltr.Length - 1; s++) {
                    if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
                        ltr_choices[i].renderer.enabled = true;
                        ltr_choices[i].collider.enabled = true;
                    }
                }
            }
            // Only player-filled slots are emptied. Hint letters, whose slot colliders are
            // disabled, stay in place.
            for (int i = 0; i <= 7; i++)
            {
                if (ltr[i].collider.enabled)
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
    /// anim1 to anim5 each play one coin's animation. Half a second later the next method destroys
    /// that coin and plays the following one.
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
        // The in-memory coins catch up with the +5 that was already written when the answer was
        // accepted.
        num_coin += 5;
    }

    /// <summary>
    /// Saves the remaining time and the displayed coin count. Update refreshes txtCoins.text from
    /// num_coin every frame.
    /// </summary>
    void OnApplicationPause()
    {
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" +
            myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
        db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
        db.CloseDB();
    }

    void OnApplicationQuit()
    {
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" +
            myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
        db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
        db.CloseDB();
    }

    // generate next level
    void sunod()
    {
        // rand leaves bugtong_nxt on an unsolved riddle other than this one. If this user has no
        // row for it yet, an Active row is added that carries the current remaining time forward.
        rand();

        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        ArrayList getMaxScore = db.SingleSelectWhereTwo("level"+ level + "_score", "*", "profile_id", "=",
            profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString());

        if (getMaxScore.Count < 1)
        {
            db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values(" +
            profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
            db.CloseDB();
        }
        else
        {
            db.CloseDB();
        }
    }

    void rand()
    {
        // Random.Range with int bounds excludes the upper bound. For example, bgtLast 51 gives ids
        // 1 to 50.
        bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
        // Draws again recursively when the id is the current riddle or already has a Deactive row
        // for this user. Each draw opens and closes the database.
        if (bugtong_nxt == bugtong_id)
        {
            rand();
        }
        else
        {
            dbAccess db = GetComponent<dbAccess>();
            db.OpenDB("bugtong.db");
            ArrayList getMaxScore = db.SingleSelectWhereThree("level" + level + "_score", "*", "profile_id", "=",
                profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'",
                "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
            db.CloseDB();
            if (getMaxScore.Count > 0)
            {
                rand();
            }
        }
    }

    void chkBgtNum()
    {
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        ArrayList getPID = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
            "score" + level + "_status", "=", "'Deactive'");
        db.CloseDB();

        // With 50 or more solved rows on this level the FindTheDiff scene is requested, but sunod
        // still runs in the same call.
        if (getPID.Count >= 50)
        {
            Application.LoadLevel("FindTheDiff");
        }
        sunod();
    }
}
