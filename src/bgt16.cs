/*
 * Runs one five-letter riddle screen. Start loads the riddle text, the answer word, the Active
 * profile's coins and the saved countdown from bugtong.db into fields, several of them static so
 * the hint, skip, next and letter scripts can read and change them. Each Update counts the timer
 * down, spells the current guess from the first character of each slot's material name, and
 * compares it with the answer. A correct guess stores points and time once, picks and registers
 * the next riddle, and starts a chained coin animation. A full wrong guess sends unlocked letters
 * back to the choices, and pause and quit save the time and coins.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt16 : MonoBehaviour
{
	public TextMesh txtBugtong1;
	public Material empty_box;
	/// <summary>
	/// timer_start stops the countdown once the riddle is solved; anim_start lets the solve-time
	/// database writes and coin animation run in only one frame.
	/// </summary>
	bool timer_start = true, anim_start = true;
	/// <summary>
	/// Answer slots in spelling order; each slot's current material name starts with its letter, or
	/// with empty_box while unfilled.
	/// </summary>
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// Letter buttons; on a wrong guess, those whose first material character matches an unlocked
	/// slot are shown again.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	string bugtong1;
	string word1;
	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;

	/// <summary>
	/// Static so the other scripts of this screen share them; Start fills profile_id and num_coin
	/// from the database.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	/// <summary>
	/// Remaining seconds; Start replaces it with the saved value, so 350 only holds until then.
	/// </summary>
	public static float myTimer = 350;
	/// <summary>
	/// Gates the correct sound to a single play and must be true for a wrong guess to be handled;
	/// letter retrieval and the next button set it true again.
	/// </summary>
	public static bool audio_wrong = true;

	public AudioClip narrator, wrong, correct;

	// Use this for initialization
	void Start () 
	{	
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		// level and bugtong_id pick the tables, the riddle row and the score row that every query
		// below uses.
		level = 1;
		bugtong_id = 16;

		if (profile_check.narr_audio == true) {
			AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();		
		db.OpenDB("bugtong.db");																							
		// Reads this riddle's row by position: column 1 is the text, with each LINE marker turned
		// into a line break, and column 2 is the answer word.
		System.Collections.ArrayList levels = db.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());//tatlo(3) na parametros at *
		bugtong1 = levels[1].ToString ();
		txtBugtong1.text = bugtong1.Replace ("LINE", "\n");
		word1 = levels [2].ToString ();
		
		// Reads the Active profile row: column 0 is its id and column 3 its coin count.
		levels = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse (levels [3].ToString ());
		profile_id = levels [0].ToString ();
		
		// The score row for this profile and riddle has to exist; its column 3 holds the time left
		// when it was written, which resumes the countdown.
		levels = db.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString ());
		myTimer = float.Parse (levels [3].ToString ());
		db.CloseDB();

	}

	// Update is called once per frame
	void Update () 
	{
		// Redrawn every frame so coins spent by hints or added by anim6 show at once.
		txtCoins.text = num_coin.ToString ();

		audio.volume = 0.5f;

		if (GameObject.Find("One shot audio") == false) {
			audio.volume = 0.5f;
		}

		if (timer_start == true) {
			// Counts down by frame time; F0 rounds for display, so 12.6 seconds shows as 13.
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// On time out, requests the timesup scene, resets this riddle's saved time to 350 and
			// sets the profile's remaining points to 0.
			if (myTimer <= 0)
			{
				Application.LoadLevel("timesup");
				dbAccess db1 = GetComponent<dbAccess>();		
				db1.OpenDB("bugtong.db");
				db1.BasicQuery("update level" + level + "_score set score" + level + "_time = (350) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db1.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = " + profile_id);
				db1.CloseDB();
				
			}
		}
		
		// Spells the guess from the first character of each slot's material, so an empty slot adds
		// the e of empty_box. Example: slots filled with A, B, C, D, E give ABCDE.
		ans = ltr [0].renderer.material.name.Substring (0, 1)
				+ ltr [1].renderer.material.name.Substring (0, 1)
				+ ltr [2].renderer.material.name.Substring (0, 1) 
				+ ltr [3].renderer.material.name.Substring (0, 1)
				+ ltr [4].renderer.material.name.Substring (0, 1);

		if (ans == word1) {
			// Moves the background a share of the remaining distance each frame; the share is
			// Time.time*0.005, so from 200 seconds after startup it jumps straight to the target.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3 (-4.8325e-07F, -6.589573e-07F, -0.5258341F), Time.time * 0.005f);
			
			timer_start = false;

			if(anim_start == true)
			{	
				// Runs once per solve: adds 5 to total and remaining points, stores the time left
				// and marks the row Deactive, which chkBgtNum and rand count as solved.
				dbAccess db = GetComponent<dbAccess>();		
				db.OpenDB("bugtong.db");
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString ("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.CloseDB();
				// Called after the Deactive write so this riddle counts toward the 50 and is never
				// picked as the next one.
				chkBgtNum ();
				// Starts the coin chain: anim1 after 1 second, then one step every 0.5 seconds, so
				// anim6 adds the coins about 3.5 seconds after the solve.
				Invoke ("anim1", 1f);
			}
			
			conf [0].enableEmission = true;
			conf [1].enableEmission = true;
			conf [2].enableEmission = true;
			
			// Setting audio_wrong false stops the correct sound from repeating every frame and
			// also keeps the wrong-answer branch from running.
			if (audio_wrong == true) {
				audio.Stop ();
				AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false;
		} else if (audio_wrong == true) {
			// Only when all five slots are filled; each material name needs at least nine
			// characters for Substring(0, 9).
			if (ltr [0].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [1].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [2].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [3].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [4].renderer.material.name.Substring (0, 9) != "empty_box") {				
				AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);
				
				// Resets the letter counter shared with bgt16_ltr_click and bgt16_hint_add.
				bgt16_ltr_click.counter = 0;
				
				// For each of the eight choices, shows it again if some unlocked slot holds its
				// letter; slots filled by a hint have their collider off and keep their letters.
				for (int h = 0; h <= 7; h++) {
					for (int s = 0; s <= ltr.Length - 1; s++) {
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[h].renderer.material.name.Substring(0,1)) {
							ltr_choices [h].renderer.enabled = true;
							ltr_choices [h].collider.enabled = true;
						}
					}
				}

				// Then empties every unlocked slot; this has to come after the loop above, which
				// reads the slots' letters.
				for (int l = 0; l <= 4; l++) {					
					if (ltr [l].collider.enabled == true) {
						ltr [l].renderer.material = empty_box;
					}
				}
			}		
		}
		
		// The Escape key, which is also the Android back button, loads the main scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("main");
		}
	}

	/// <summary>
	/// anim1 to anim6 each play one coin's animation, destroy the coin before it and schedule the
	/// next step with Invoke.
	/// </summary>
	void anim1()
	{
		coins [0].animation.Play ();
		Invoke ("anim2", 0.5f);
	}

	void anim2()
	{
		Destroy (coins [0]);
		coins [1].animation.Play ();
		Invoke ("anim3", 0.5f);
	}

	void anim3()
	{
		Destroy (coins [1]);
		coins [2].animation.Play ();
		Invoke ("anim4", 0.5f);
	}

	void anim4()
	{
		Destroy (coins [2]);
		coins [3].animation.Play ();
		Invoke ("anim5", 0.5f);
	}

	void anim5()
	{
		Destroy (coins [3]);
		coins [4].animation.Play ();
		Invoke ("anim6", 0.5f);
	}

	void anim6()
	{
		Destroy (coins [4]);
		// Adds the 5 coins in memory only; the database already received them when the riddle was
		// solved.
		num_coin += 5;
	}

	/// <summary>
	/// Saves the time left and the displayed coin count; txtCoins.text mirrors num_coin as of the
	/// last Update.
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
	/// Chooses the next riddle with rand, then creates its score row as Active with the current
	/// time left, unless a row for it already exists. Example: solving with 200 seconds left gives
	/// the new row '200', which that riddle's Start later reads.
	/// </summary>
	void sunod()
	{
		rand ();
		dbAccess db = GetComponent<dbAccess>();		
		db.OpenDB("bugtong.db");
		
		// Matches on profile_check.user_id rather than the profile_id read in Start.
		System.Collections.ArrayList users = db.SingleSelectWhereTwo ("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong" + level + "_id","=",bugtong_nxt.ToString()); 
		
		if(users.Count < 1)
		{
			db.BasicQuery ("insert into level" + level + "_score" + "(profile_id" + "," + "bugtong" + level + "_id" + "," + "score" + level + "_time" + "," + "score" + level + "_status" + ")"
					+ "values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString ("F0") + "', 'Active')");	
			db.CloseDB ();
		}
		else 
		{
			db.CloseDB();			
		}
	}	

	/// <summary>
	/// Picks a number from 1 up to bgtLast minus 1, since integer Range excludes its top, and
	/// recurses while the pick equals this riddle or one this profile has marked Deactive.
	/// </summary>
	void rand()
	{
		bugtong_nxt = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);

		if (bugtong_nxt == bugtong_id) {	
			rand ();
		} else {
			dbAccess db = GetComponent<dbAccess>();		
			db.OpenDB("bugtong.db");
			
			System.Collections.ArrayList users = db.SingleSelectWhereThree ("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score" + level + "_status","=","'Deactive'","bugtong" + level + "_id","=",bugtong_nxt.ToString()); 
			db.CloseDB();			
			
			if(users.Count > 0)
			{	
				rand ();
			}
		}
	}

	/// <summary>
	/// Counts this profile's Deactive rows; at 50 or more it requests the BatoPik scene, yet sunod
	/// still runs afterwards.
	/// </summary>
	void chkBgtNum()
	{		
		dbAccess db = GetComponent<dbAccess>();		
		db.OpenDB("bugtong.db");
		
		System.Collections.ArrayList users = db.SingleSelectWhereTwo ("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'"); 
		db.CloseDB();
		
		if(users.Count >= 50)
		{
			Application.LoadLevel ("BatoPik");
		}
		
		sunod ();
	}

}
