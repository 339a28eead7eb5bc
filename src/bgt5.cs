/*
 * Runs one riddle screen with eight answer slots. Start reads the riddle text, the answer word,
 * the active profile's id and coins, and this riddle's saved remaining time from bugtong.db.
 * Update counts that time down and, each frame, builds a guess from the first letter of every
 * slot's material name. A full wrong guess plays a sound and sends player-placed letters back to
 * the choice tiles. A match stops the timer, credits 5 points, marks the riddle 'Deactive',
 * registers a next riddle and animates coins; the static fields are shared with the slot, hint,
 * skip and next-riddle scripts.
 */
using UnityEngine;
using System.Collections;
using System;

public class bgt5 : MonoBehaviour
{	
// TEXTS
	public TextMesh txtBugtong1;
	/// <summary>
	/// Put back into slots that a wrong guess clears; every slot script treats a material whose
	/// name starts with "empty_box" as an empty slot.
	/// </summary>
	public Material empty_box;
	string bugtong1;
	/// <summary>
	/// Answer word from column 2 of the riddle row; only an eight-letter word can equal the
	/// eight-slot guess.
	/// </summary>
	string word1;
	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
// OBJECTS 
	public GameObject correct_bg;
	public static string profile_id;
	public static int num_coin;	
	/// <summary>
	/// Remaining seconds. Start replaces the 350 initializer with the stored value, and the time
	/// left is carried into the next riddle's new score row.
	/// </summary>
	public static float myTimer = 350f;
	/// <summary>
	/// Arms both sound checks: the wrong branch needs it true, the correct sound sets it false, and
	/// the slot-retrieve and next-riddle scripts set it true again.
	/// </summary>
	public static bool audio_wrong = true;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
// AUDIO
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
// OTHER
	bool timer_start = true;
	bool anim_start = true;
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
// START
	void Start ()
	{
		Screen.SetResolution(480, 800, true);

		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 1;
		bugtong_id = 5;
		
		if (profile_check.narr_audio) {
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		// Column 1 holds the riddle text; each "LINE" marker becomes a line break, so "xLINEy"
		// shows as two lines.
		ArrayList rowList1 = db.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
		bugtong1 = rowList1[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = rowList1[2].ToString();

		ArrayList rowList6 = db.SingleSelectWhere("player_profile", "*","profile_status", "=", "'Active'");
		num_coin = int.Parse(rowList6[3].ToString());
		profile_id = rowList6[0].ToString();
		
		// Column 3 is indexed directly, so this profile's score row for riddle 5 must exist; sunod
		// and bgt5_skip insert such rows when they choose a riddle.
		ArrayList rowList2 = db.SingleSelectWhereTwo("level" + level + "_score", "*","profile_id", "=",profile_id, "bugtong" + level + "_id", "=",bugtong_id.ToString());			
		myTimer = float.Parse(rowList2[3].ToString());
		
		db.CloseDB();
	}
	
// UPDATE
	void Update ()
	{
		txtCoins.text = num_coin.ToString();

		audio.volume = 0.5f;
		if (GameObject.Find("One shot audio") == null) {
			audio.volume = 0.5f;
		}
		
		if (timer_start == true) {
			// COUNTDOWN TIMER 
			if (myTimer > 0) {
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			// On expiry the stored time is set back to 350 and the remaining points to 0; these
			// writes come after LoadLevel but still run in this call.
			if(myTimer <= 0) {
				Application.LoadLevel("timesup");
				
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = (350) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = " + profile_id + "");
				db.CloseDB();
			}
		}

		// WORD CHECK 
		ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1)	+ ltr[2].renderer.material.name.Substring(0, 1) 
			+ ltr[3].renderer.material.name.Substring(0, 1) + ltr[4].renderer.material.name.Substring(0, 1) + ltr[5].renderer.material.name.Substring(0, 1)	
			+ ltr[6].renderer.material.name.Substring(0, 1) + ltr[7].renderer.material.name.Substring(0, 1);
		
		// Because ans takes only first characters, letter materials must begin with their letter,
		// and an empty slot adds "e". For example, slots holding "m", "a" and empty_box start the
		// guess "mae".
		if (ans == word1) {	
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position,new Vector3(-4.8325E-07f,-6.589573E-07f,-0.5258341f),Time.time * 0.005f);
			timer_start = false;
		
			if (anim_start) {
				dbAccess db3 = GetComponent<dbAccess>();
				db3.OpenDB("bugtong.db");
				db3.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				// Saves the time left in whole seconds and sets status 'Deactive', which rand and
				// bgt5_skip pass over and chkBgtNum counts.
				db3.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db3.CloseDB();
				// Must follow the status update so that the count in chkBgtNum includes this
				// riddle.
				chkBgtNum();
				Invoke("anim1", 1);
			}

			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
		
			if (audio_wrong == true) {
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if (audio_wrong == true && ltr[0].renderer.material.name.Substring(0, 9) != "empty_box"
				&& ltr[1].renderer.material.name.Substring(0, 9) != "empty_box"
				&& ltr[2].renderer.material.name.Substring(0, 9) != "empty_box"
				&& ltr[3].renderer.material.name.Substring(0, 9) != "empty_box"
				&& ltr[4].renderer.material.name.Substring(0, 9) != "empty_box"
				&& ltr[5].renderer.material.name.Substring(0, 9) != "empty_box"
				&& ltr[6].renderer.material.name.Substring(0, 9) != "empty_box"
				&& ltr[7].renderer.material.name.Substring(0, 9) != "empty_box"
				) {
			// Reached when no slot is empty and ans differs from word1; zeroes the placement
			// counter shared with bgt5_ltr_click and bgt5_hint_add.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt5_ltr_click.counter = 0;
			// A choice tile reappears when any player-placed slot (collider still enabled) holds
			// its letter. bgt5_hint_add disables the collider of hint-filled slots, so their
			// letters stay. Every tile with that letter is shown, so one placed "a" re-shows all
			// "a" tiles.
			for (int j = 0; j<=7;j++) {
				for (int s = 0; s <= ltr.Length - 1; s++) {
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[j].renderer.material.name.Substring(0,1)) {
						ltr_choices[j].renderer.enabled = true;
						ltr_choices[j].collider.enabled = true;
					}
				}
			}
			for (int k = 0; k<=7;k++) {
				if (ltr[k].collider.enabled == true) {
					ltr[k].renderer.material = empty_box;
				}
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("main");
	}
	
	void anim1() {
		coins[0].animation.Play();
		Invoke("anim2", 0.5f);
	}
	void anim2() {
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3", 0.5f);
	}
	void anim3() {
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4", 0.5f);
	}
	void anim4() {
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5", 0.5f);
	}
	void anim5() {
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6", 0.5f);
	}
	void anim6() {
		Destroy(coins[4]);
		// The displayed balance gains the reward only here; the database was already credited when
		// the match was found.
		num_coin = num_coin + 5;
	}
	
	
	/// <summary>
	/// Stores the remaining time as quoted whole seconds and the coin count exactly as shown in
	/// txtCoins.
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
	/// rand picks bugtong_nxt. An 'Active' score row holding the current remaining time is then
	/// inserted for it, keyed by profile_check.user_id, unless such a row already exists.
	/// </summary>
	void sunod() {
		rand();
		dbAccess db2 = GetComponent<dbAccess>();
		db2.OpenDB("bugtong.db");
		ArrayList rowList3 = db2.SingleSelectWhereTwo("level" + level + "_score", "*","profile_id", "=",profile_check.user_id.ToString(), "bugtong" + level + "_id", "=",bugtong_nxt.ToString());

		if (rowList3.Count < 1) {
			db2.BasicQuery("insert into level" + level + "_score(profile_id," + "bugtong" + level + "_id," + "score" + level + "_time," + "score" + level + "_status)values(" + profile_check.user_id + ", " + bugtong_nxt
			           + ", " + "'" + myTimer.ToString("F0") + "', " + "'Active')");
			db2.CloseDB();
		}
		else {
			db2.CloseDB();
		}
	}
	
	/// <summary>
	/// With int arguments, Random.Range excludes the upper bound, so ids run from 1 to bgtLast − 1.
	/// The draw repeats by recursion while it equals this riddle or the profile's row for it is
	/// 'Deactive'. For example, with bgtLast 10, draws of 5 or of a 'Deactive' 3 are redrawn.
	/// </summary>
	void rand() {
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id) {
			rand ();
		}
		else {
			dbAccess db1 = GetComponent<dbAccess>();
			db1.OpenDB("bugtong.db");
			
			ArrayList rowList1 = db1.SingleSelectWhereThree("level" + level + "_score", "*","profile_id", "=",profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'", "bugtong" + level + "_id", "=",bugtong_nxt.ToString());
			db1.CloseDB();
			
			if (rowList1.Count > 0) {
				rand();
			}
		}
	}

	/// <summary>
	/// Counts this profile's 'Deactive' rows; at 50 or more it requests the BatoPik scene, and
	/// sunod runs either way.
	/// </summary>
	void chkBgtNum() {
		dbAccess db2 = GetComponent<dbAccess>();
		db2.OpenDB("bugtong.db");
		ArrayList rowList3 = db2.SingleSelectWhereTwo("level" + level + "_score", "*","profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");
		db2.CloseDB();
		
		if (rowList3.Count >= 50) {
			Application.LoadLevel("BatoPik");
		}
		sunod();
	}
}
