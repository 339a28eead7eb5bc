/*
 * Drives a ten-letter riddle screen, riddle 17 of level 1, in the same way as bgt16 but with its
 * own static fields. Start loads the riddle text and answer, the Active profile's coins and this
 * riddle's saved time from bugtong.db. Update runs the countdown and rebuilds the guess from the
 * ten slot materials each frame. On a match it records the result once, registers the next riddle
 * through chkBgtNum, sunod and rand, and plays five coin animations in a timed chain. A full wrong
 * guess returns unlocked letters, and pause and quit write the time and coins back.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt17 : MonoBehaviour 
{
	public TextMesh txtBugtong1;
	public Material empty_box;
	/// <summary>
	/// Both start true; the solve branch clears timer_start to freeze the countdown and anim_start
	/// so the rewards are stored only once.
	/// </summary>
	bool timer_start = true, anim_start = true;
	/// <summary>
	/// Ten slots read left to right; an unfilled slot's material name begins with empty_box.
	/// </summary>
	public GameObject[] ltr = new GameObject[10];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// The ten letter buttons, matched against unlocked slots when a wrong guess is cleared.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[10];
	string bugtong1;
	string word1;
	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	
	/// <summary>
	/// Static, so bgt17_hint_add can read and change the coins and profile id that Start loads.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	/// <summary>
	/// Overwritten in Start by the saved time, then written back on solve, pause and quit.
	/// </summary>
	public static float myTimer = 350;
	/// <summary>
	/// When true, the correct sound can play once and a full wrong guess is handled; it is cleared
	/// after the correct sound.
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
		
		// Fixes the tables and rows the queries use: level 1 tables and riddle 17.
		level = 1;
		bugtong_id = 17;
		
		if (profile_check.narr_audio == true) {
			AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();		
		db.OpenDB("bugtong.db");																							
		// Column 1 of the riddle row is the displayed text, where LINE marks a line break; column
		// 2 is the word the guess has to equal.
		System.Collections.ArrayList levels = db.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());//tatlo(3) na parametros at *
		bugtong1 = levels[1].ToString ();
		txtBugtong1.text = bugtong1.Replace ("LINE", "\n");
		word1 = levels [2].ToString ();
		
		// In the Active profile row, coins sit in column 3 and the id in column 0.
		levels = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse (levels [3].ToString ());
		profile_id = levels [0].ToString ();
		
		// Resumes from column 3 of this profile's score row for riddle 17; the row has to be there
		// or the index fails.
		levels = db.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString ());
		myTimer = float.Parse (levels [3].ToString ());
		db.CloseDB();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Shows num_coin every frame, so hint costs and the coins anim6 adds appear at once.
		txtCoins.text = num_coin.ToString ();
		
		audio.volume = 0.5f;
		
		if (GameObject.Find("One shot audio") == false) {
			audio.volume = 0.5f;
		}
		
		if (timer_start == true) {
			// Subtracts frame time while above 0; shown with no decimals, so 0.4 displays as 0.
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// Once at or below 0, requests the timesup scene and writes 350 as this riddle's time
			// and 0 as the remaining points.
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
		
		// The guess is the first character of each of the ten slot materials. Example: slots
		// holding A through J in order give ABCDEFGHIJ.
		ans = ltr [0].renderer.material.name.Substring (0, 1)
			+ ltr [1].renderer.material.name.Substring (0, 1)
				+ ltr [2].renderer.material.name.Substring (0, 1) 
				+ ltr [3].renderer.material.name.Substring (0, 1)
				+ ltr [4].renderer.material.name.Substring (0, 1)
				+ ltr [5].renderer.material.name.Substring (0, 1)
				+ ltr [6].renderer.material.name.Substring (0, 1) 
				+ ltr [7].renderer.material.name.Substring (0, 1)
				+ ltr [8].renderer.material.name.Substring (0, 1)
				+ ltr [9].renderer.material.name.Substring (0, 1);

		if (ans == word1) {
			// The Lerp factor Time.time*0.005 reaches 1 at 200 seconds after startup; before that,
			// the background closes part of the gap each frame.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3 (-4.8325e-07F, -6.589573e-07F, -0.5258341F), Time.time * 0.005f);
			
			timer_start = false;
			
			if(anim_start == true)
			{	
				// Only in the first solved frame: adds 5 to total and remaining points, saves the
				// time left and sets the row to Deactive.
				dbAccess db = GetComponent<dbAccess>();		
				db.OpenDB("bugtong.db");
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString ("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.CloseDB();
				// Has to follow the Deactive update so the count and the choice of the next riddle
				// include riddle 17.
				chkBgtNum ();
				// Coin chain: anim1 after 1 second, then anim2 to anim6 at 0.5-second steps.
				Invoke ("anim1", 1f);
			}
			
			conf [0].enableEmission = true;
			conf [1].enableEmission = true;
			conf [2].enableEmission = true;
			
			// Plays the correct sound a single time; setting audio_wrong false also keeps the
			// wrong branch from running.
			if (audio_wrong == true) {
				audio.Stop ();
				AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false;
		} else if (audio_wrong == true) {
			// Runs only when none of the ten slots is empty.
			if (ltr [0].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [1].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [2].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [3].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [4].renderer.material.name.Substring (0, 9) != "empty_box"
					&& ltr [5].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [6].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [7].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [8].renderer.material.name.Substring (0, 9) != "empty_box" 
					&& ltr [9].renderer.material.name.Substring (0, 9) != "empty_box") {				
				AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);
				
				// Zeroes the counter that bgt17_ltr_click and bgt17_hint_add raise.
				bgt17_ltr_click.counter = 0;
				
				// Checks all ten choices against every slot whose collider is on and shows a
				// choice again when its letter is in such a slot; slots locked by a hint are
				// skipped and keep their letters.
				for (int h = 0; h <= 9; h++) {
					for (int s = 0; s <= ltr.Length - 1; s++) {
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[h].renderer.material.name.Substring(0,1)) {
							ltr_choices [h].renderer.enabled = true;
							ltr_choices [h].collider.enabled = true;
						}
					}
				}
				
				// Clears unlocked slots only after the matching pass above has read their letters.
				for (int l = 0; l <= 9; l++) {					
					if (ltr [l].collider.enabled == true) {
						ltr [l].renderer.material = empty_box;
					}
				}
			}		
		}
		
		// Escape, which is also the Android back key, goes to the main scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("main");
		}
	}
	
	/// <summary>
	/// Each step from anim1 to anim6 plays one coin animation, destroys the coin before it and
	/// invokes the next step 0.5 seconds later.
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
		// Adds the coins in memory only; the database already received +5 at solve time.
		num_coin += 5;
	}
	
	/// <summary>
	/// Writes the remaining seconds and the coins shown on screen, as of the last Update, for this
	/// profile.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess db = GetComponent<dbAccess>();		
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB();
	}
	
	/// <summary>
	/// Makes the same two writes as on pause, so both values are kept when the app closes.
	/// </summary>
	void OnApplicationQuit()
	{
		dbAccess db = GetComponent<dbAccess>();		
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB();
	}
	
	/// <summary>
	/// Registers the next riddle: after rand sets bugtong_nxt, inserts an Active score row carrying
	/// the current time left, but only if this profile has no row for it yet; an existing row is
	/// left unchanged.
	/// </summary>
	void sunod()
	{
		rand ();
		dbAccess db = GetComponent<dbAccess>();		
		db.OpenDB("bugtong.db");
		
		// Matches on profile_check.user_id, not on the profile_id read in Start.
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
	/// Draws from 1 to bgtLast minus 1, since integer Range excludes its top, and calls itself
	/// again when the draw is 17 or a riddle this profile has marked Deactive.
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
	/// Counts Deactive score rows for this profile; 50 or more requests the BatoPik scene, and
	/// sunod is called in either case.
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
