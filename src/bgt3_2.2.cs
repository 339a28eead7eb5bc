/*
 * Runs one riddle screen in which the player spells the answer in six letter slots. Start reads
 * the riddle text, the answer word, the active profile, its coins and the saved time from
 * bugtong.db. Update then counts the timer down, rebuilds the spelled word each frame and compares
 * it with the answer. A correct word writes a 5-point award and 'Deactive' status, prepares the
 * next riddle through chkBgtNum, sunod and rand, and starts the coin chain anim1 to anim6. The
 * static fields are shared with the hint, letter, skip and next-riddle scripts.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt3_2 : MonoBehaviour {
	
	public TextMesh txtBugtong1;
	
	public Material empty_box;
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	public static string profile_id;
	public static int num_coin, bugtong_id, bugtong_nxt;
	public static int level;
	
	public AudioClip narrator,wrong, correct;
	
	private string bugtong1,word1,ans;

	private bool timer_start = true;
	private bool anim_start = true;
	
	/// <summary>
	/// The answer slots; the first character of each slot's material name is read as its letter,
	/// and a slot showing empty_box counts as unfilled.
	/// </summary>
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public GameObject correct_bg;
	
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	/// <summary>
	/// The tiles the player picks letters from; a wrong full answer makes all 11 visible and
	/// clickable again.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[11];
	
	/// <summary>
	/// Static, so the remaining seconds outlive this component; Start replaces the 250 default with
	/// the time saved for this profile and riddle.
	/// </summary>
	public static float myTimer = 250;
	/// <summary>
	/// Set false once a correct answer has played its sound; the retrieve and next-riddle scripts
	/// set it back to true, and the wrong-answer branch only runs while it is true.
	/// </summary>
	public static bool audio_wrong = true;

	void Start () {
		Screen.SetResolution(480,800,true);
		level = 3;
		bugtong_id = 2;

		if(profile_check.narr_audio)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// Column 1 of the riddle row is the riddle text, and column 2 is the answer word compared
		// with the slots.
		ArrayList list = db.SingleSelectWhere("level" + level + "_bugtong", "*" ,"bugtong" + level + "_id", "=", bugtong_id.ToString());
		
		bugtong1 = list[1].ToString();
		// Each "LINE" marker in the stored text becomes a line break on the TextMesh.
		txtBugtong1.text = bugtong1.Replace("LINE","\n");

		word1 = list[2].ToString();

		list = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		// Column 3 of the 'Active' profile row is the coin count, and column 0 is the profile id
		// used by every later update.
		num_coin = int.Parse(list[3].ToString());
		profile_id = list[0].ToString();

		list = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
		// Resumes the countdown from the time column of this profile's score row for this riddle.
		myTimer = float.Parse(list[3].ToString());
		db.CloseDB();
	}
	
	void Update () {
		txtCoins.text = num_coin.ToString();
		
		// PlayClipAtPoint spawns a temporary "One shot audio" object; once none is left, this
		// object's own audio returns to full volume.
		if(!GameObject.Find("One shot audio"))
		{
			audio.volume = 1.0f;
		}
		
		if(timer_start)
		{
			if (myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				// "F0" rounds to whole seconds, so 12.6 is shown as 13.
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			if (myTimer <= 0)
			{
				// LoadLevel returns, so the writes below still run in this call; the stored time
				// for this riddle goes back to 250.
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = (250) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")" + "" );
				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = " + profile_id + "");
				db.CloseDB();
			}
		}
		
		// Slots holding materials whose names start with a, b, c, d, e and f give "abcdef"; an
		// unfilled slot adds "e" from "empty_box".
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1);
		
		if(ans == word1)
		{
			// t is Time.time * 0.005, so at Time.time 20 the banner covers 10% of the remaining
			// distance each frame, and from 200 s on it lands in one step.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.832484E-07f, -6.589421E-07f, -0.5258383f), Time.time * 0.005f);

			timer_start = false;
			
			//CORRECT
			if(anim_start)
			{
				// anim_start is cleared at the end of this branch, so although the branch repeats
				// every frame while the word is right, the award runs only on the first frame.
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				// The rounded time and 'Deactive' status mark the riddle as solved for rand,
				// chkBgtNum and the skip script.
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + 
				              level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")" + "" );

				db.CloseDB();
				chkBgtNum();
				Invoke("anim1",1.0f);
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			if(audio_wrong)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false;
		}
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box")
		{
			//INCORRECT
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			
			// Reached when no slot shows empty_box but the word differs; the counter shared with
			// bgt3_2_ltr_click restarts for the next attempt.
			bgt3_2_ltr_click.counter = 0;
			for(int i = 0; i <= 10 ; i++)
			{
				ltr_choices[i].renderer.enabled = true;
				ltr_choices[i].collider.enabled = true;
			}
			// Only slots with an enabled collider are cleared; slots whose collider is off keep
			// their letter.
			for(int j = 0; j <= 5; j++)
			{
				if(ltr[j].collider.enabled == true)
				{
					ltr[j].renderer.material = empty_box;
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// anim1 plays coin 0, and each later step destroys the previous coin, plays the next one and
	/// schedules itself 0.5 s later, so anim6 runs 3.5 s after the award.
	/// </summary>
	void anim1()
	{
		coins[0].animation.Play();
		Invoke("anim2",0.5f);
	}
	
	void anim2()
	{
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",0.5f);
	}
	
	void anim3()
	{
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",0.5f);
	}
	
	void anim4()
	{
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",0.5f);
	}
	
	void anim5()
	{
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",0.5f);
	}
	
	void anim6()
	{
		Destroy(coins[4]);
		// The database was already credited at award time; this only updates the count that Update
		// displays.
		num_coin = num_coin + 5;
	}

	/// <summary>
	/// Saves the rounded time and the displayed coin count so that the next Start resumes from
	/// them; OnApplicationQuit does the same on exit.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + 
		              profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")" + "" );
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
		db.CloseDB();
	}

	void OnApplicationQuit()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + 
		              profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")" + "" );
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
		db.CloseDB();
	}

	/// <summary>
	/// After rand picks the next riddle, a score row with the current time and 'Active' status is
	/// inserted only if this user has none for it yet.
	/// </summary>
	void sunod()
	{
		rand ();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList list = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id",
		                                              "=", bugtong_nxt.ToString());
		if(list.Count < 1){
			
			db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values("
			              + profile_check.user_id + ", " + bugtong_nxt + ", " + "'" + myTimer.ToString("F0") + "', " + 
			              "'" + "Active" + "'" + ")");
			
			db.CloseDB();
		}
		else{
			db.CloseDB();
		}
	}
	
	void rand()
	{
		// With integer bounds the upper one is excluded, so the pick runs from 1 to bgtLast - 1; a
		// pick that equals this riddle, or is already 'Deactive' for this user, is drawn again.
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id)
			rand ();
		else
		{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList list = db.SingleSelectWhereThree("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=","'Deactive'", "bugtong" + level + "_id",
			                                              "=", bugtong_nxt.ToString());
			db.CloseDB();
			
			if(list.Count > 0)
			{
				rand();
			}
		}
	}
	
	/// <summary>
	/// Counts this user's 'Deactive' rows; at 50 or more it loads ClickTimes, but LoadLevel
	/// returns, so sunod still runs in this call.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList list = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=","'Deactive'");
		db.CloseDB();
		
		if(list.Count >= 50)
		{
			Application.LoadLevel("ClickTimes");
		}
		
		sunod ();
	}
}
