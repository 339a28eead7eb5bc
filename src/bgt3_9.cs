/*
 * Runs riddle 9 of level 3 with four answer slots. Start loads the riddle, the answer, the active
 * profile's coins and the saved seconds from bugtong.db. Update counts down, rebuilds a
 * four-letter answer from the slot materials each frame, and handles either a match or a wrong
 * full fill. Static fields keep coins, ids and the timer where other scripts can reach them. On
 * the first matching frame it pays 5 points, retires the riddle, registers a random next one and
 * starts a five-step coin animation; pausing and quitting save time and coins.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt3_9 : MonoBehaviour {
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

    /// <summary>
    /// Turned off on the first matching frame, which freezes the countdown.
    /// </summary>
    bool timer_start = true;
    /// <summary>
    /// Guards the reward, the database updates and the coin chain so they run only on the first
    /// matching frame.
    /// </summary>
    bool anim_start = true;
    public AudioClip narrator, wrong, correct;

    //variables
    public GameObject[] ltr = new GameObject[4];
    public GameObject[] coins = new GameObject[5];
    public ParticleSystem[] conf = new ParticleSystem[3];
    /// <summary>
    /// Letter choices, matched to slots by the first character of their material names when a wrong
    /// fill is cleared.
    /// </summary>
    public GameObject[] ltr_choices = new GameObject[8];
	/// <summary>
	/// Only a default; Start replaces it with the seconds stored in this riddle's score row.
	/// </summary>
	public static float myTimer = 250.0f;
	public static bool audio_wrong = true;
	
	// Use this for initialization
	void Start () {

        Screen.SetResolution(480, 800, true);
		level = 3;
		// With level 3 and id 9, the riddle query reads table level3_bugtong where bugtong3_id =
		// 9.
		bugtong_id = 9;
		
		if (profile_check.narr_audio == true)
		{
			AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);	
		}
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList dataB = new ArrayList();
		dataB = db.SingleSelectWhere("level"+level+"_bugtong","*",
		                             "bugtong"+level+"_id","=",bugtong_id.ToString());
		
		// Column 1 is the riddle text with LINE marking each line break; column 2 is the answer
		// the slots must spell.
		bugtong1 = dataB[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = dataB[2].ToString();
		
		dataB = db.SingleSelectWhere("player_profile","*",
		                             "profile_status","=","'Active'");

        // Coins come from column 3 and the id from column 0 of the first Active profile row.
        num_coin = int.Parse(dataB[3].ToString());
        profile_id = dataB[0].ToString();

        // Depends on profile_id set just above; the row is assumed present, since column 3 is read
        // with no count check.
        dataB = db.SingleSelectWhereTwo("level" + level + "_score", "*",
                                     "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
            myTimer = float.Parse(dataB[3].ToString());
        db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
        // A one-shot clip lives on a temporary object named One shot audio; with none left, the
        // background returns to half volume.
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
                // Execution continues after this call, so the queries below still store 250 as the
                // time and update the profile.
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
        
        // Four first characters in slot order; an empty slot adds the e of empty_box.
        ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) + ltr[2].renderer.material.name.Substring(0, 1) + ltr[3].renderer.material.name.Substring(0, 1);
        if (ans == word1)
        {
            // The factor Time.time times 0.005 reaches Lerp's cap of 1 at 200 seconds, after which
            // the panel sits on its target.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
            timer_start = false;
            if (anim_start == true)
            {
                dbAccess db = GetComponent<dbAccess>();
                db.OpenDB("bugtong.db");
                // The reward goes to the database at once; num_coin is raised only by anim6, 3.5 s
                // later.
                db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");

                // Deactive marks the riddle solved for chkBgtNum, for rand and for skipping.
                db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                db.CloseDB();
                chkBgtNum();
                // The chain steps at 1, 1.5, 2, 2.5, 3 and 3.5 seconds after the match.
                Invoke("anim1", 1.0f);

            }
            conf[0].enableEmission = true;
            conf[1].enableEmission = true;
            conf[2].enableEmission = true;

            // audio_wrong goes false after the first match, so the correct sound plays once.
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
			// All four slots filled but not matching: clear the non-hint slots and show the placed
			// choices again.
			if (audio_wrong == true && ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[3].renderer.material.name.Substring(0, 9) != "empty_box")
            {
                AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				// Resets the counter kept by bgt3_9_ltr_click.
				bgt3_9_ltr_click.counter = 0;
				
				for(int i = 0; i <= ltr_choices.Length - 1; i++)
				{
					for(int s = 0; s <= ltr.Length - 1; s++)
					{
						// Hint-filled slots, with collider off, are ignored; because only the
						// first character is compared, a choice reappears if any open slot holds
						// its letter.
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
						{
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					}
				}
				
				// Empties only open slots, so hint letters remain.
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
    /// Plays one coin animation and chains to the next step, which destroys this coin first.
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
        // The in-memory balance rises only here, matching the 5 points already stored.
        num_coin += 5;
    }

	
    /// <summary>
    /// Writes the rounded seconds left and the displayed coin count back for this profile.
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
	/// Registers rand's pick with an Active score row carrying the current seconds, unless a row
	/// for it already exists.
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
		// Redraws by recursion while the id equals this riddle or is already Deactive for the
		// profile.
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
	/// At 50 or more solved riddles it loads ClickTimes; sunod still runs afterward.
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
