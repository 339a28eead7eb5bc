/*
 * Runs one level-5 riddle scene with a nine-letter answer. Start reads the riddle text, the answer
 * word, the active profile's coins and id, and this riddle's saved time from the database. Each
 * frame, Update counts the timer down, builds the player's answer from the first letter of each
 * slot's material name, and compares it with the stored word. A correct answer saves the score,
 * picks and registers the next riddle, and starts a chained coin animation. A full but wrong
 * answer sends the placed letters back to their tiles. The public statics carry this state to the
 * hint, letter and navigation scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt5_19 : MonoBehaviour 
{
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
	/// Static so the hint, retrieve, skip and next-riddle scripts can read the active profile,
	/// coins, level and riddle ids; Start refills them from the database on every scene load.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	/// <summary>
	/// timer_start stops the countdown once the word matches; anim_start lets the database reward
	/// and coin animation run only on the first matching frame.
	/// </summary>
	private bool timer_start = true;
	private bool anim_start = true;
	
	/// <summary>
	/// Seconds left. Start overwrites the 150 default with the value saved in this riddle's score
	/// row.
	/// </summary>
	public static float myTimer = 150f;
	/// <summary>
	/// Cleared after the correct sound plays; the retrieve and next-riddle scripts set it back to
	/// true. While it is false, the full-wrong-answer check is skipped.
	/// </summary>
	public static bool audio_wrong = true;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	/// <summary>
	/// Each slot's letter is the first character of its material name. A slot counts as empty when
	/// that name starts with "empty_box"; the ten ltr_choices are the clickable letter tiles.
	/// </summary>
	public GameObject[] ltr = new GameObject[9];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[10];
	
	void Start() 
	{
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 5;
		bugtong_id = 19;
		
		if (profile_check.narr_audio)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// Columns used: 1 is the riddle text, with "LINE" marking line breaks; 2 is the answer
		// word that Update compares against.
		ArrayList dr = db.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
		bugtong1 = dr[1].ToString();
		
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		
		word1 = dr[2].ToString();
		
		// In the active profile row, column 3 is the coin balance and column 0 is the profile id
		// used in every later query.
		dr = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(dr[3].ToString());
		
		profile_id = dr[0].ToString();  

		// Needs a score row for this profile and riddle. sunod and the skip script insert one, and
		// its column 3 is the remaining time.
		dr = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_id,"bugtong" + level + "_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(dr[3].ToString());
		
		db.CloseDB();
	}
	
	void Update() 
	{
		txtCoins.text = num_coin.ToString();
		
		// PlayClipAtPoint creates a temporary "One shot audio" object. Once none is left, the
		// scene's own audio is set to half volume.
		if (!GameObject.Find("One shot audio"))
		{
			audio.volume = 0.5f;
		}
		
		if (timer_start)
		{
			// Time.deltaTime is subtracted each frame. For example, 87.6 seconds left displays as
			// "88", because F0 rounds.
			if(myTimer > 0f)
	        {
	            myTimer = myTimer - Time.deltaTime;
	            txtSeconds.text = myTimer.ToString("F0");
	        }
		 
		    // On timeout, the saved time is reset to 150 so a later visit starts with a full
		    // clock.
		    if (myTimer <= 0f) 
		    {
				Application.LoadLevel("timesup");
				
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = (150) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = " + profile_id);
				db.CloseDB();
			}
		}
		
		// An empty slot contributes "e", from "empty_box", so ans equals word1 only when all nine
		// slots hold the right letters in order.
		ans = ltr[0].renderer.material.name.Substring(0,1) +
			  ltr[1].renderer.material.name.Substring(0,1) +
			  ltr[2].renderer.material.name.Substring(0,1) +
			  ltr[3].renderer.material.name.Substring(0,1) +
			  ltr[4].renderer.material.name.Substring(0,1) +
			  ltr[5].renderer.material.name.Substring(0,1) +
			  ltr[6].renderer.material.name.Substring(0,1) +
			  ltr[7].renderer.material.name.Substring(0,1) +
			  ltr[8].renderer.material.name.Substring(0,1);
		
		if (ans == word1)
		{
			// t is Time.time * 0.005, clamped to 1. At 100 seconds since startup the background
			// moves half the remaining distance each frame; from 200 seconds it snaps to the
			// target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325E-07f , -6.589573E-07f , -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			
			// Adds 5 to total and remaining points, stores the rounded time, and marks the riddle
			// Deactive (solved). chkBgtNum then counts solved riddles and prepares the next one.
			if (anim_start)
			{
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.CloseDB();
				chkBgtNum();
				Invoke("anim1", 1f);
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// Plays the correct sound once. audio_wrong also gates the wrong-answer branch below.
			if (audio_wrong)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false;
		}
		
		else if (audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
							   ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
							   ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
							   ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
							   ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
							   ltr[5].renderer.material.name.Substring(0,9) != "empty_box" &&
							   ltr[6].renderer.material.name.Substring(0,9) != "empty_box" &&
							   ltr[7].renderer.material.name.Substring(0,9) != "empty_box" &&
							   ltr[8].renderer.material.name.Substring(0,9) != "empty_box")
		{
			// Reached when all nine slots are filled, the word is wrong, and audio_wrong is true.
			// The click counter resets to 0.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt5_19_ltr_click.counter = 0;
			
			// Re-shows every choice tile whose letter matches a slot that still has its collider
			// enabled. Hint-placed slots have their collider disabled, so their letters stay
			// placed.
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
			
			// Clears only the player-placed slots; hint letters stay. With empty slots, the
			// condition above is false until the row is filled again.
			for (int j = 0; j <= 8; j++)
			{
				if (ltr[j].collider.enabled)
				{
					ltr[j].renderer.material = empty_box;
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// Started 1 second after solving. Each step plays one coin animation and destroys the previous
	/// coin 0.5 seconds later, so anim6 runs about 3.5 seconds after the solve.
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
		// The database already got +5 at solve time; this catches the displayed count up, e.g. 20
		// becomes 25.
		num_coin = (num_coin) + 5;
	}
	
	/// <summary>
	/// Saves the rounded remaining time and the displayed coin text so a paused session can resume.
	/// OnApplicationQuit writes the same two values.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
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
	/// rand sets bugtong_nxt first. If the profile has no score row for that riddle, one is
	/// inserted as Active carrying the current remaining time, which the next scene's Start reads.
	/// </summary>
	void sunod()
	{
		rand();
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList dr;
		
		dr = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
		
		if (dr.Count < 1)
		{
			db.BasicQuery("insert into " +
				"level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)" +
				"values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB();
		}
		
		else
		{
			db.CloseDB();
		}
	}
	
	/// <summary>
	/// The int overload of Random.Range excludes its maximum, so candidates run from 1 to bgtLast -
	/// 1. The call retries recursively while the pick is this riddle or one already solved
	/// (Deactive).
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
			ArrayList dr;
			
			dr = db.SingleSelectWhereThree("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'", "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
			db.CloseDB();
			
			if (dr.Count > 0)
			{
				rand();
			}
		}
	}
	
	/// <summary>
	/// Counts this profile's solved riddles in the level. At 50 or more it loads the Finish scene,
	/// yet sunod is still called either way.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList dr;
		
		dr = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");
		db.CloseDB();
		
		if (dr.Count >= 50)
		{
			Application.LoadLevel("Finish");
		}
		sunod();
	}
}
