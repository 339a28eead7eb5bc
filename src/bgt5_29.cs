/*
 * Runs riddle 29 of level 5. Start loads the riddle text and answer word, the active profile's
 * coins and id, and the saved remaining time. Update counts the timer down and builds an answer
 * from the first letter of each of the four box materials. A match pays 5 points, marks the score
 * row 'Deactive', registers a next riddle and plays confetti, sound and coin animations; a full
 * but wrong set sends the letters back. Static fields share this state with the hint, letter, skip
 * and next scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt5_29 : MonoBehaviour {

	public TextMesh txtBugtong1;
	public Material empty_box;
	/// <summary>
	/// word1 is the expected answer, and ans is rebuilt every frame from the four box materials.
	/// </summary>
	string bugtong1, word1, ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds, txtSec;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins  = new GameObject[5];
	public GameObject correct_bg;
	/// <summary>
	/// timer_start stops the countdown once the answer is correct; anim_start makes the reward and
	/// coin animation run on the first correct frame only.
	/// </summary>
	bool timer_start = true;
	bool anim_start = true;
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	/// <summary>
	/// Static so the skip script and the pause and quit handlers can save it; Start replaces the
	/// 150 default with the stored time.
	/// </summary>
	public static float myTimer = 150;
	public static string profile_id;
	public static int num_coin;
	/// <summary>
	/// bugtong_nxt is chosen by rand and read by the next button to pick the scene to load.
	/// </summary>
	public static int bugtong_id, bugtong_nxt, level;
	public AudioClip narrator;
	public AudioClip wrong, correct;
	/// <summary>
	/// Letter retrieval and the next button set this to true. A correct answer clears it, which
	/// silences further correct sounds and turns off the wrong-answer reset.
	/// </summary>
	public static bool audio_wrong = true;
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 5;
		bugtong_id = 29;

		if (profile_check.narr_audio == true)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// Results are read by column position: index 1 holds the riddle text, with "LINE" markers
		// turned into newlines, and index 2 holds the answer word.
		ArrayList chkQuery = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		
		bugtong1 = chkQuery[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = chkQuery[2].ToString();

		// The first 'Active' profile supplies the coin balance (column 3) and the profile id
		// (column 0).
		chkQuery = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(chkQuery[3].ToString());
		profile_id = chkQuery[0].ToString();

		// Column 3 of this riddle's score row is the saved time, so the row must already exist;
		// skip and sunod insert it before loading a riddle.
		chkQuery = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(chkQuery[3].ToString());
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();

		// PlayClipAtPoint creates a temporary object named "One shot audio", so the background
		// volume is set to half only while no such clip is playing.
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
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				// Resetting the stored time to 150 gives the riddle its full time the next time
				// Start loads it.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4" +
							  " where profile_id = "+profile_id);
				db.CloseDB();
			}
		}

		// Letter materials must start with their letter; an empty box contributes the "e" of
		// "empty_box", so an incomplete answer never matches.
		ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) +
			  ltr[2].renderer.material.name.Substring(0, 1) + ltr[3].renderer.material.name.Substring(0, 1);

		if (ans == word1)
		{
			// The Lerp factor grows with Time.time. At 100 s it is 0.5, so the banner covers half
			// the remaining distance each frame; from 200 s on it snaps to the target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;

			if (anim_start == true)
			{
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5)" +
							  " where profile_id = "+profile_id+"");
				// The 'Deactive' status is what rand, chkBgtNum and the skip script treat as
				// solved.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive'" +
							  " where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				// chkBgtNum may request the Finish scene and still goes on to pick the next
				// riddle.
				chkBgtNum();

				// The coin chain runs anim1 at 1 s, with each later step 0.5 s after the previous
				// one. anim6 therefore adds the 5 coins at about 3.5 s.
				Invoke("anim1", 1);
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
		if (audio_wrong == true)
		{
			// All 4 boxes are full but do not match the answer: the placed tiles come back and every
			// box that still takes clicks is cleared.
			if (ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[3].renderer.material.name.Substring(0, 9) != "empty_box")
			{
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				// Resetting the shared counter matches the emptied boxes below.
				bgt5_29_ltr_click.counter = 0;

				// A choice tile comes back when a box that still takes clicks holds its letter.
				// Boxes filled by a hint have their collider off, so they keep both their letter
				// and their tile hidden.
				for (int i=0; i<=7; i++)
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
			
				for (int i=0; i<=3; i++)
				{
					if (ltr[i].collider.enabled == true)
					{
						ltr[i].renderer.material = empty_box;
					}
				}
			}
		}

		// The Escape key, which is also the Android back button, returns to the main scene.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
	}

	/// <summary>
	/// Each step plays one coin's animation, then schedules the next step 0.5 s later, which
	/// destroys that coin before playing the following one.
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
		// Only the displayed balance changes here; the database already received the 5 points when
		// the answer matched.
		num_coin += 5;
	}
	
	/// <summary>
	/// Saves the remaining time for this riddle and the coin count shown on screen when the app is
	/// paused.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"'" +
					  " where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		// The balance comes from txtCoins.text, which Update refreshes from num_coin every frame.
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	/// <summary>
	/// Does the same save as OnApplicationPause when the app quits.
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
	/// Picks the next riddle with rand and gives it an 'Active' score row with the current
	/// remaining time if it has none, so that riddle's Start finds a saved time.
	/// </summary>
	void sunod()
	{
		rand();

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");

		ArrayList chkQuery = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		
		if (chkQuery.Count < 1)
		{
			db.BasicQuery("insert into level"+level+"_score"+"(profile_id"+",bugtong"+level+"_id"+",score"+level+"_time"+",score"+level+"_status"+")values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		}
		else
		{
			db.CloseDB();
		}
	}
	
	void rand()
	{
		// Rerolls recursively until the id differs from this riddle and the user has no 'Deactive'
		// row for it.
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);

		if (bugtong_nxt == bugtong_id)
		{
			rand();
		}
		else
		{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList chkQuery = db.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			db.CloseDB();
			
			if (chkQuery.Count > 0)
			{
				rand();
			}
		}
	}

	/// <summary>
	/// Counts this user's solved riddles in the level; at 50 or more the Finish scene is requested.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");

		ArrayList chkQuery = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'");
		db.CloseDB();

		if (chkQuery.Count >= 50)
		{
			Application.LoadLevel("Finish");
		}

		sunod();
	}
}
