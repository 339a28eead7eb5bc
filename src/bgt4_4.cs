using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

/// <summary>
/// Level 4 riddle 4: loads riddle and profile, runs the timer, checks the answer and pays out
/// coins.
/// </summary>
public class bgt4_4 : MonoBehaviour {
	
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
	/// Statics are read by the hint, skip and next buttons in the same scene.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	
	public static int bugtong_id = 0;
	public static int bugtong_nxt = 0;

    public static int level;

	/// <summary>
	/// Replaced in Start by the saved time for this riddle.
	/// </summary>
	public static float myTimer = 200;	
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	public static bool audio_wrong = true;
	
	private bool timer_start = true;	
	private bool anim_start = true;	

	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	public GameObject[] ltr_choices = new GameObject[8];
	
	// Use this for initialization
	void Start () {
		// Forces portrait 480x800 full screen.
		Screen.SetResolution (480, 800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 4;
		bugtong_id = 4;

		if(profile_check.narr_audio == true)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess db = GetComponent<dbAccess>();
		
		
		db.OpenDB("bugtong.db");
		
		// Column 1 holds the riddle text with LINE as a line-break marker; column 2 holds the
		// answer word.
		ArrayList bugtong = db.SingleSelectWhere("level" + level + "_bugtong" , "*" , "bugtong" + level + "_id" , "=" , bugtong_id.ToString());
		bugtong1 = bugtong[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		
		word1 = bugtong[2].ToString();
		
		ArrayList temp = db.SingleSelectWhere("player_profile" , "*" , "profile_status" , "=" , "'Active'" );
		// Column 3 of the active profile is the coin balance, column 0 its id.
		num_coin = int.Parse(temp[3].ToString());

		profile_id = temp[0].ToString();

		ArrayList timer = db.SingleSelectWhereTwo("level" + level + "_score", "*" , "profile_id" , "=" , profile_id, "bugtong"+ level +"_id" , "=" , bugtong_id.ToString() );
		// Needs an existing score row for this profile and riddle; column 3 is the remaining
		// seconds.
		myTimer = float.Parse(timer[3].ToString());
		
		db.CloseDB();

	}
	
	// Update is called once per frame
	void Update () {

		txtCoins.text = num_coin.ToString();
		// Background music returns to half volume once no one-shot clip object exists.
		if(GameObject.Find("One shot audio") == null)
		{
			audio.volume = 0.5f;
		}
		if(timer_start == true)
		{
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");

			}

			// Writes 200 as the stored time so the riddle restarts with a full timer.
			if(myTimer <= 0)
			{
				Application.LoadLevel("timesup");

				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
                db.BasicQuery("update level" + level + "_score set score" + level + "_time = (200) where (profile_id = " + profile_id + ") and (bugtong"+ level + "_id = " + bugtong_id + ")");

				db.BasicQuery("update player_profile set profile_remain_points = levelscore3 where profile_id = " + profile_id );
				db.CloseDB();
			}
			
		}
		
		// The answer is the first character of each of the five box material names, so empty boxes
		// give "e".
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1);
		
		if(ans == word1)
        {
            // Lerp factor grows with Time.time, so the banner snaps in faster the longer the game
            // has run.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
            timer_start = false;

            // anim_start makes the reward write, 5 coins and status Deactive, happen only on the
            // first matching frame.
            if (anim_start == true)
            {

                dbAccess db = GetComponent<dbAccess>();
                db.OpenDB("bugtong.db");

                db.BasicQuery("update player_profile set profile_total_points = (profile_total_points" +
                " + 5), profile_remain_points = (profile_remain_points" +
                " + 5) where profile_id = " + profile_id + "");

                db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") +
                ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");

                db.CloseDB();

                // Must run after the riddle is marked Deactive so it counts toward the 50 total.
                chkBgtNum();

                Invoke("anim1", 1f);
            }
			
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;

			if(audio_wrong == true)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
			
		}
		else if(audio_wrong == true && ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" && 
           ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[3].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[4].renderer.material.name.Substring(0, 9) != "empty_box")
		{
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			
			bgt4_4_ltr_click.counter = 0;
			for(int i = 0; i <= 7; i++)
			{
				for(int s = 0; s <= ltr.Length - 1; s++)
				{
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
					{
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			for(int i = 0; i <= 4; i++)
			{
				// Boxes with the collider off were filled by a hint and stay.
				if(ltr[i].collider.enabled == true)
				{
					ltr[i].renderer.material = empty_box;

				}
			}
			
		}

       


        if(Input.GetKeyDown(KeyCode.Escape))
        { 
           Application.LoadLevel("main");
        }


    }
	
	
	/// <summary>
	/// anim1 to anim6 play the five coin animations half a second apart, then add the 5 coins to
	/// the shown balance.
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
		// The database already got +5 when the answer matched; this only updates the in-memory
		// balance.
		num_coin += 5;
	}

    /// <summary>
    /// Pause and quit save the remaining time and the displayed coin text as the balance.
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
    /// Picks the next riddle and makes sure a score row for it exists before the next button loads
    /// it.
    /// </summary>
    void sunod()
    {
        rand();

        dbAccess db = GetComponent<dbAccess>();

        db.OpenDB("bugtong.db");

        ArrayList bgtchk = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString());

        if (bgtchk.Count < 1)
        {
            db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)" +
            "values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");


            db.CloseDB();
        }
        else
        {
            db.CloseDB();
        }
    }


    /// <summary>
    /// Rerolls recursively until the id is neither current nor Deactive; with no such id it never
    /// returns.
    /// </summary>
    void rand()
    {
        bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
        if (bugtong_nxt == bugtong_id)
        {
            rand();
        }
        else
        {
            dbAccess db = GetComponent<dbAccess>();

            db.OpenDB("bugtong.db");

            ArrayList bgtchk = db.SingleSelectWhereThree("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'", "bugtong" + level + "_id", "=", bugtong_nxt.ToString());

            db.CloseDB();

            if (bgtchk.Count > 0)
            {
                rand();
            }


        }
       
        
        }

    void chkBgtNum()
    {
        dbAccess db = GetComponent<dbAccess>();

        db.OpenDB("bugtong.db");

        ArrayList bgtchk = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");

        db.CloseDB();

        // At 50 solved riddles the chooser scene loads, though sunod still runs in this frame.
        if (bgtchk.Count >= 50)
        {
            Application.LoadLevel("ChooseOne");
        }
        
        sunod();
    }

}
