/*
 * Runs riddle 8 of level 3 as a letter-filling puzzle. Start reads the riddle text, the answer
 * word, the active profile's coins and this riddle's saved seconds from bugtong.db. Update counts
 * those seconds down and compares the slot letters with the answer every frame. The public static
 * fields are shared with the hint, skip, next and letter scripts. A correct answer rewards the
 * profile once, picks and registers the next riddle and starts a timed coin animation chain, and
 * pausing or quitting writes the time and coins back.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt3_8 : MonoBehaviour {
	//Main GUI Variables;
	public TextMesh txtBugtong1;
	
	//answer to check;
	string bugtong1, word1, ans;

	public Material empty_box;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;

	public GameObject correct_bg;

	public static string profile_id;
	public static int num_coin, bugtong_id, bugtong_nxt, level;

    bool timer_start = true;
    /// <summary>
    /// Stays true until the first matching frame, so the reward queries and the coin chain run once
    /// per scene load.
    /// </summary>
    bool anim_start = true;
    public AudioClip narrator, wrong, correct;

    //variables
    public GameObject[] ltr = new GameObject[8];
    public GameObject[] coins = new GameObject[5];
    public ParticleSystem[] conf = new ParticleSystem[3];
    public GameObject[] ltr_choices = new GameObject[8];
	/// <summary>
	/// Start overwrites this default with the time saved in this riddle's score row; it is static
	/// so the skip script can carry it into the next row.
	/// </summary>
	public static float myTimer = 250.0f;
	public static bool audio_wrong = true;
	
	// Use this for initialization
	void Start () {

        Screen.SetResolution(480, 800, true);
		// Table and column names below are built from these, e.g. level 3 gives table
		// level3_bugtong and column bugtong3_id.
		level = 3;
		bugtong_id = 8;
		
		if (profile_check.narr_audio == true)
		{
			AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);	
		}
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList dataB = new ArrayList();
		dataB = db.SingleSelectWhere("level"+level+"_bugtong","*",
		                             "bugtong"+level+"_id","=",bugtong_id.ToString());
		
		// Column 1 is the riddle text, which marks line breaks with the token LINE; column 2 is
		// the answer word.
		bugtong1 = dataB[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = dataB[2].ToString();
		
		// Only the first Active profile row is used: column 3 holds the coins and column 0 the
		// profile id.
		dataB = db.SingleSelectWhere("player_profile","*",
		                             "profile_status","=","'Active'");

        num_coin = int.Parse(dataB[3].ToString());
        profile_id = dataB[0].ToString();

        // Needs profile_id from above; column 3, the seconds left, is read without a count check,
        // so the score row must already exist, as inserted by a previous riddle's sunod or by the
        // skip script.
        dataB = db.SingleSelectWhereTwo("level" + level + "_score", "*",
                                     "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
            myTimer = float.Parse(dataB[3].ToString());
        db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
        // PlayClipAtPoint plays on a temporary object named One shot audio; once none remains, the
        // background source goes to half volume.
        if (!GameObject.Find("One shot audio"))
        {
            audio.volume = 0.5f;
        }
        if (timer_start == true)
            {
                if (myTimer > 0)
                {
                    myTimer -= Time.deltaTime;
                    txtSeconds.text = myTimer.ToString("F0");
                 }
            if (myTimer <= 0)
            {
                // Loading the scene does not end this call, so the queries below still run,
                // storing 250 as this riddle's time.
                Application.LoadLevel("timesup");
                //result
                dbAccess db = GetComponent<dbAccess>();
                db.OpenDB("bugtong.db");
                db.BasicQuery("update level" + level + "_score set score" + level + "_time = (250) where " +
                                      "(profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");

                db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = " + profile_id + "");
                    db.CloseDB();
             }
        }
        
        // First character of each slot's material name in slot order; an empty slot contributes
        // the e of empty_box.
        ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) + ltr[2].renderer.material.name.Substring(0, 1) + ltr[3].renderer.material.name.Substring(0, 1) + ltr[4].renderer.material.name.Substring(0, 1) + ltr[5].renderer.material.name.Substring(0, 1) + ltr[6].renderer.material.name.Substring(0, 1) + ltr[7].renderer.material.name.Substring(0, 1);
        if (ans == word1)
        {
            // Lerp clamps its factor, Time.time times 0.005, to 1, so the panel eases toward the
            // target and lands on it once Time.time reaches 200 seconds.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
            timer_start = false;
            if (anim_start == true)
            {
                dbAccess db = GetComponent<dbAccess>();
                db.OpenDB("bugtong.db");
                // The 5 points go to the database now; num_coin catches up only in anim6, about
                // 3.5 s later.
                db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");

                // Marks this riddle Deactive with the seconds left; chkBgtNum counts such rows,
                // and rand and the skip script avoid them.
                db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                db.CloseDB();
                chkBgtNum();
                // anim1 fires at 1 s and each later step 0.5 s after the one before, so anim6 runs
                // 3.5 s after the match.
                Invoke("anim1", 1.0f);

            }
            conf[0].enableEmission = true;
            conf[1].enableEmission = true;
            conf[2].enableEmission = true;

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
			// Runs when all eight slots hold a letter but the word did not match.
			if (audio_wrong == true && ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[3].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[4].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[5].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[6].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[7].renderer.material.name.Substring(0, 9) != "empty_box")
            {
                AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				bgt3_8_ltr_click.counter = 0;
				
				// Brings back the placed letter choices so the player can fill the cleared slots again.
				for(int i = 0; i <= ltr_choices.Length - 1; i++)
				{
					for(int s = 0; s <= ltr.Length - 1; s++)
					{
						// Slots with a disabled collider hold hint letters and are skipped;
						// matching is by first character, so every choice sharing a letter with an
						// open slot reappears.
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
						{
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					}
				}
				
				for(int i = 0; i <= ltr.Length - 1; i++)
				{
					if(ltr[i].collider.enabled)
					{
						ltr[i].renderer.material = empty_box;
					}
				}
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("main");
        }
	}

    /// <summary>
    /// Each step plays one coin animation and schedules the next step 0.5 s later, which destroys
    /// that coin before playing the next one.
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
        num_coin += 5;
    }

	
    /// <summary>
    /// Saves the rounded time left and the coin count as shown in txtCoins, which is num_coin as of
    /// the last Update.
    /// </summary>
    void OnApplicationPause()
    {
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
		
        db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");

        db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");

        db.CloseDB();
    }
	
	void OnApplicationQuit()
    {
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");

        db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");

        db.CloseDB();
    }
	
	/// <summary>
	/// Picks the next riddle with rand and, if the profile has no score row for it yet, inserts an
	/// Active row carrying the current seconds left for that scene's Start to read.
	/// </summary>
	void sunod()
    {
        rand();

        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");

        ArrayList dataB = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=",
                                      profile_check.user_id.ToString(), "bugtong" + level + "_id", "=",
                                      bugtong_nxt.ToString());

        if (dataB.Count < 1)
        {
            db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
            db.CloseDB();
        }
        else
        {
            db.CloseDB();
        }
    }
	
	void rand()
    {
		// Draws an id from 1 up to bgtLast and recurses to redraw while it equals the current
		// riddle or the profile already has a Deactive row for it.
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
     	//pagka equal sa present question mu random
        if (bugtong_nxt == bugtong_id)
        {
            rand();
        }
        else
        {
            dbAccess db = GetComponent<dbAccess>();
            db.OpenDB("bugtong.db");
            ArrayList dataB = db.SingleSelectWhereThree("level" + level + "_score", "*", "profile_id", "=",
                                                    profile_check.user_id.ToString(), "score" + level + "_status", "=",
                                                    "'Deactive'", "bugtong" + level + "_id", "=",
                                                    bugtong_nxt.ToString());

            db.CloseDB();
            if (dataB.Count > 0)
            {
                rand();
            }
        }
    }
	
	/// <summary>
	/// Counts this profile's Deactive rows and loads ClickTimes at 50 or more; sunod runs in every
	/// case, since loading does not end the method.
	/// </summary>
	void chkBgtNum() {
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        ArrayList dataB = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=",
                                      profile_check.user_id.ToString(), "score" + level + "_status", "=",
                                      "'Deactive'");
        db.CloseDB();

        if (dataB.Count >= 50)
        {
            Application.LoadLevel("ClickTimes");
        }
        sunod();
	}
	
	
}
