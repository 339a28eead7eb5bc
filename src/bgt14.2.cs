/*
 * Runs one timed letter puzzle. Start loads the clue, the answer and the saved time left through
 * dbAccess. Update counts the timer down, rebuilds the guess from the answer slots each frame, and
 * reacts to a correct answer or a full wrong one. The static fields num_coin, profile_id, level,
 * bugtong_id, bugtong_nxt and audio_wrong are shared with the bgt14_* button scripts in the scene.
 * On a correct answer the reward is written at once, the next puzzle is chosen and reserved, and a
 * timed coin animation chain runs. Pausing or quitting saves the time and coins.
 */
using UnityEngine;
using System.Collections;
public class bgt14 : MonoBehaviour
{	
	
	/// <summary>
	/// Cleared once the answer is right, which freezes the countdown at the moment of solving.
	/// </summary>
	private bool timer_start = true;
		public TextMesh txtBugtong1;
	public Material empty_box;
	
	private string bugtong1;
	private string word1;

	/// <summary>
	/// Guards the once-only reward work in Update; it stays true until the first frame with a
	/// correct answer.
	/// </summary>
	private bool anim_start = true;
	private string ans;

	public TextMesh txtCoins;

	/// <summary>
	/// Starting value only; Start replaces it with the time saved in this profile's score row.
	/// </summary>
	public static float myTimer = 200;
	public TextMesh txtSeconds;
	
	public TextMesh txtSec;
	public GameObject correct_bg;

	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	public AudioClip narrator;
	public AudioClip wrong;
	/// <summary>
	/// Static, so it survives scene loads. It gates the single play of the correct clip and the
	/// wrong-answer check, and the slot-retrieve and next-button scripts set it back to true.
	/// </summary>
	public static bool audio_wrong = true;

	public AudioClip correct;

	/// <summary>
	/// Answer slots in reading order. A slot's letter is the first character of its material name,
	/// and an unfilled slot has a material whose name starts with "empty_box".
	/// </summary>
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[6];
	public ParticleSystem[] conf = new ParticleSystem[3];

	/// <summary>
	/// Choice buttons; after a full wrong answer all ten are shown and made clickable again.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[10];
	
		/// <summary>
		/// Unity calls Start before the first Update, so word1, profile_id and myTimer are set
		/// before any check uses them.
		/// </summary>
		void Start () 
	{
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 4;
		bugtong_id = 14;

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList val;
		// Row layout as read here: column 1 is the clue, with "LINE" markers turned into line
		// breaks, and column 2 is the answer word.
		val = db.SingleSelectWhere("level" + level + "_bugtong","*",
			"bugtong" + level + "_id","=",bugtong_id.ToString());
		bugtong1 = val[1].ToString();
		txtBugtong1.text =	bugtong1.Replace("LINE","\n");

		
		word1 = val[2].ToString();
		
		/* COINS */
		val = db.SingleSelectWhere("player_profile","*",
			"profile_status","=",
			"'Active'");
		num_coin = int.Parse(val[3].ToString());
		profile_id = val[0].ToString();

		/*TIme */
		val = db.SingleSelectWhereTwo("level" + level + "_score","*",
          "profile_id","=",profile_id,
		    "bugtong" + level + "_id","=",bugtong_id.ToString());
		myTimer = float.Parse(val[3].ToString());

		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () 
	{
		txtCoins.text = num_coin.ToString();
		audio.volume = 0.5f;
		// PlayClipAtPoint creates a temporary object named "One shot audio", so the scene's own
		// audio is muted while any such clip plays.
		if (GameObject.Find("One shot audio")) 
		{
			audio.volume = 0;
		} else {
			audio.volume = 0.5f;
		}

		if (timer_start == true)
		{
			if(myTimer > 0) 
			{
				// At 60 frames per second each frame removes about 0.0167, and "F0" shows a value
				// of 199.6 as 200.
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString ("F0");
			}
			if(myTimer <= 0)
			{
				// On timeout this profile's stored time goes back to the full 200 and its
				// remaining points are set to 0.
				Application.LoadLevel("timesup");
				
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				
				db.BasicQuery("update level" + level +"_score set score" + level + "_time = (200) where (profile_id = "+profile_id+") and (bugtong" + level + "_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				db.CloseDB();
				
			}
		}

		// Builds the six-letter guess from the first character of each slot's material name. Empty
		// slots add "e" from "empty_box", and a filled slot matches word1 only if its material
		// name begins with its letter.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + 
			ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) +
				ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1);
			if(ans == word1) {	
				// The Lerp factor grows with time since startup. At Time.time 100 it is 0.5, so
				// the panel covers half of its remaining distance each frame, and from 200 seconds
				// on it jumps straight to the target.
				correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-0.0000004832506f, -0.0000006589573f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			
			// Runs only on the first correct frame. It adds 8 to total and remaining points in the
			// database, marks this puzzle's score row 'Deactive' with the time left, picks and
			// reserves the next puzzle, and starts the coin chain one second later.
			if (anim_start == true) 
			{
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 8), profile_remain_points = (profile_remain_points + 8) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+ myTimer.ToString("F0") +", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();

				chkBgtNum();

				Invoke("anim1",1f);
			}

			// Set on every correct frame, so the confetti stays on for the rest of the scene.
			conf[0].enableEmission =  true;
			conf[1].enableEmission =  true;
			conf[2].enableEmission =  true;

			// Here audio_wrong also works as a play-once flag for the correct clip.
			if (audio_wrong == true) {
			audio.Stop();
			AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
			audio_wrong = false;
			}

			anim_start = false;
		}

		else if (audio_wrong == true 
		         && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && 
						ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && 
		         ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && 
		         ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
		         ltr[5].renderer.material.name.Substring(0,9) != "empty_box")
		{	
			// Reached only while audio_wrong is true, no slot shows "empty_box" and the guess
			// differs from word1. It plays the wrong clip, resets the click counter and re-enables
			// every choice. It then empties each slot whose collider is still on, so letters
			// locked by a hint stay in place.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt14_ltr_click.counter = 0;
			for(int i = 0 ; i <= 9; i++)
			{
				ltr_choices[i].renderer.enabled = true;
				ltr_choices[i].collider.enabled = true;
			}
			for(int j = 0 ; j <= 5; j++) {
				if(ltr[j].collider.enabled == true) {
					ltr[j].renderer.material = empty_box;
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}

	/// <summary>
	/// Coin chain: anim1 runs one second after the solve, and each step destroys the previous coin
	/// and plays the next half a second later. anim6 therefore runs at 1 + 4 × 0.5 = 3 seconds, and
	/// only then are the 8 coins added to the displayed count.
	/// </summary>
	void anim1() {coins[0].animation.Play();				Invoke("anim2",0.5f);}
	void anim2() {Destroy(coins[0]); coins[1].animation.Play(); 	Invoke("anim3",0.5f);}
	void anim3() {Destroy(coins[1]); coins[2].animation.Play();	 	Invoke("anim4",0.5f);}
	void anim4() {Destroy(coins[2]); coins[3].animation.Play(); 	Invoke("anim5",0.5f);}
	void anim5() {Destroy(coins[3]);coins[4].animation.Play();	 	Invoke("anim6",0.5f);}
	void anim6() {Destroy(coins[4]);
		
		num_coin = num_coin + 8; 		    	}

	/// <summary>
	/// Saves the time left as text, plus the coin count taken from txtCoins.text, so the value
	/// written is whatever was last displayed.
	/// </summary>
	void OnApplicationPause()
	{
		/* set time */
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString("F0") +"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		
		db.CloseDB();
	}

	/// <summary>
	/// Makes the same two writes as OnApplicationPause, when the app closes.
	/// </summary>
	void OnApplicationQuit()
	{
		/* set time */
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString("F0") +"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);

		db.CloseDB();
	}

	/// <summary>
	/// Reserves the next puzzle. rand sets bugtong_nxt, then an 'Active' row starting at the
	/// current timer value is inserted only if this profile has no row for that puzzle, so an
	/// existing row keeps its saved time.
	/// </summary>
	void sunod()
	{
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList val = db.SingleSelectWhereTwo("level"+level+"_score","*",
		                                        "profile_id","=",profile_check.user_id.ToString(),
		                                        "bugtong"+level+"_id","=",bugtong_nxt.ToString());

		if (val.Count < 1) 
		{
			db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)" +
			              "values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
			
			db.CloseDB();
		}
		else 
			{	db.CloseDB();	}
	}

	/// <summary>
	/// Integer Random.Range excludes the upper bound, so picks run from 1 to bgtLast − 1. It
	/// recurses to draw again while the pick equals this puzzle or is already 'Deactive' for the
	/// profile. With bgtLast 20, picks are 1–19 and 14 is always rejected.
	/// </summary>
	void rand()
	{
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id) {		rand();		}
		else
		{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList val = db.SingleSelectWhereThree("level"+level+"_score","*",
			                                        "profile_id","=",profile_check.user_id.ToString(),
			                                        "score"+level+"_status","=","'Deactive'",
			                                        "bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if(val.Count > 0) {	rand();	}
		}
	}

	/// <summary>
	/// Counts this profile's 'Deactive' rows for the level and loads the BatoPik scene at 50 or
	/// more; in every case it still goes on to sunod.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList val = db.SingleSelectWhereTwo("level" + level + "_score","*",
		                                        "profile_id","=",
		                                        profile_check.user_id.ToString(),
		                                        "score" + level + "_status","=","'Deactive'");
		db.CloseDB();
		if(val.Count >= 50) { Application.LoadLevel("BatoPik"); }
		sunod();
	}
}
