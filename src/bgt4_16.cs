/*
 * Runs one four-letter riddle puzzle. Start loads the riddle text, its answer, the active
 * profile's coins and this puzzle's saved time from bugtong.db. Update then counts the time down,
 * spells the guess from the letter materials in the four slots, and compares it with the stored
 * word. A match awards 5 points, marks the score row 'Deactive', picks and registers the next
 * unsolved puzzle in bugtong_nxt, and starts a coin animation chain. A full wrong guess sends the
 * unlocked letters back to their choice buttons. The hint, skip and next-button scripts read the
 * static fields, so they rely on Start having filled them.
 */
using UnityEngine;
using System.Collections;

public class bgt4_16 : MonoBehaviour {

	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1;
	string word1;
	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	/// <summary>
	/// Column 0 of the active player_profile row, pasted unquoted into each WHERE clause that uses
	/// it.
	/// </summary>
	public static string profile_id;
	/// <summary>
	/// Shared coin balance: the hint scripts subtract 4 from it, anim6 adds 5, and Update shows it
	/// every frame.
	/// </summary>
	public static int num_coin;
	public static int bugtong_id;
	/// <summary>
	/// Id picked by rand after a solve; the next-button script loads the scene named after it.
	/// </summary>
	public static int bugtong_nxt;
	public static int level;
	
	bool timer_start = true;
	bool anim_start = true;
	/// <summary>
	/// Seconds left, replaced in Start by the value saved in this puzzle's score row, and copied
	/// into the next puzzle's row by sunod and the skip script.
	/// </summary>
	public static float myTimer = 200;
	
	public AudioClip narrator;
	
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Static gate for the result sounds: cleared once the correct clip plays, and set back to true
	/// when a slot is emptied or the next puzzle is loaded.
	/// </summary>
	public static bool audio_wrong = true;
	
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	public GameObject[] ltr_choices = new GameObject[8];
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution(480,800,true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 4;
		bugtong_id = 16;
		
		if(profile_check.narr_audio) {
				AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
			}

		dbAccess sq = GetComponent<dbAccess>();
		sq.OpenDB("bugtong.db");
		string tableLevel = "level"+level+"_bugtong";
		// Columns are positional: 1 is the riddle text, with LINE marking each line break, and 2
		// is the answer word compared in Update.
		ArrayList results = sq.SingleSelectWhere(tableLevel, "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		
		bugtong1 = results[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = results[2].ToString();
		
		// Takes the row whose status is 'Active'; column 3 holds the coin balance and column 0 the
		// profile id.
		results = sq.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(results[3].ToString());
		profile_id = results[0].ToString();
		
		string score = "level"+level+"_score";
		// Column 3 of this profile's score row is the saved remaining time, so the countdown
		// resumes from the stored value.
		results = sq.SingleSelectWhereTwo(score, "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(results[3].ToString());
		sq.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		
		// PlayClipAtPoint creates a temporary object named "One shot audio"; this object's own
		// audio is set to half volume only while none exists.
		if(!GameObject.Find("One shot audio")) {
			audio.volume = 0.5f;
		}
		
		if(timer_start) {
			if(myTimer > 0) {
				myTimer -= Time.deltaTime;
				// F0 rounds to whole seconds, e.g. 12.6 shows as 13.
				txtSeconds.text = myTimer.ToString("F0");
			}
			// When time runs out, the time-up scene is requested and the score row's time is
			// written back as 200.
			if(myTimer <= 0) {
				Application.LoadLevel("timesup");
			
				dbAccess sq = GetComponent<dbAccess>();
				sq.OpenDB("bugtong.db");
				sq.BasicQuery("update level"+level+"_score set score"+level+"_time = (200) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				sq.BasicQuery("update player_profile set profile_remain_points = levelscore3 where profile_id = "+profile_id);
				sq.CloseDB();
			}
		}
		
		// Each letter material's name starts with its letter, so the first characters spell the
		// guess, e.g. slots holding b, a, t, o give "bato"; an empty slot adds the 'e' of
		// empty_box.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1)
		+ ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1);
		
		if(ans == word1) {
			// The factor Time.time * 0.005 grows with total play time and reaches 1 after 200 s,
			// at which point the panel snaps onto the target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.0000004832500f,-0.0000006589573f,-0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// anim_start is cleared at the end of this branch, so the database award, the
			// next-puzzle choice and the coin chain happen only on the first matching frame.
			if(anim_start) {
				dbAccess sq = GetComponent<dbAccess>();
				sq.OpenDB("bugtong.db");
				// The displayed balance catches up only when anim6 adds 5, about 3.5 s later: a 1
				// s delay plus five 0.5 s steps.
				sq.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				sq.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "
					+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				sq.CloseDB();
				chkBgtNum();
				Invoke("anim1",1);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// Clearing audio_wrong also disables the wrong-guess branch below.
			if(audio_wrong) {
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box") {
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			// Resets the placement counter kept by the letter-button script.
			bgt4_16_ltr_click.counter = 0;
			// A choice comes back when any still-clickable slot holds its letter; matching is by
			// first letter only, so two choices with the same letter both return.
			for(int i = 0; i <= 7; i++) {
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			// Only slots with an enabled collider are emptied; slots filled by the hint button
			// have their collider off and keep their letter.
			for(int i = 0; i <= 3; i++) {
				if(ltr[i].collider.enabled)
					ltr[i].renderer.material = empty_box;
			}
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// anim1 to anim6 run as a chain. Each step plays the next coin's animation and destroys the
	/// previous coin 0.5 s later, and the last step adds 5 to num_coin.
	/// </summary>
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
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Saves the remaining whole seconds and the balance as shown in txtCoins, which Update
	/// refreshes from num_coin each frame.
	/// </summary>
	void OnApplicationPause () {
		dbAccess sq = GetComponent<dbAccess>();
		sq.OpenDB("bugtong.db");
		sq.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		sq.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		sq.CloseDB();
	}
	
	/// <summary>
	/// The same two saves as on pause, made at exit.
	/// </summary>
	void OnApplicationQuit () {
		dbAccess sq = GetComponent<dbAccess>();
		sq.OpenDB("bugtong.db");
		sq.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		sq.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		sq.CloseDB();
	}
	
	/// <summary>
	/// Adds an 'Active' score row for the chosen next puzzle holding the current remaining time,
	/// e.g. '143'. If a row already exists, it is left as it is.
	/// </summary>
	void sunod() {
		rand();
		dbAccess sq = GetComponent<dbAccess>();
		sq.OpenDB("bugtong.db");
		ArrayList results = sq.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		if(results.Count < 1) {
			sq.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "
				+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			sq.CloseDB();
		}
		else
			sq.CloseDB();
	}
	
	void rand() {
		// The int overload of Random.Range excludes the upper bound, so ids run from 1 to bgtLast
		// - 1.
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		// Draws again, recursively, until the id is neither this puzzle nor one this user has
		// marked 'Deactive'.
		if(bugtong_nxt == bugtong_id) {
			rand();
		}
		else {
			dbAccess sq = GetComponent<dbAccess>();
			sq.OpenDB("bugtong.db");
			ArrayList results = sq.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
				"score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			sq.CloseDB();
			if(results.Count > 0)
				rand();
		}
	}
	
	/// <summary>
	/// Counts this user's 'Deactive' rows; at 50 or more the ChooseOne scene is requested, but
	/// sunod still runs afterwards.
	/// </summary>
	void chkBgtNum() {
		dbAccess sq = GetComponent<dbAccess>();
		sq.OpenDB("bugtong.db");
		ArrayList results = sq.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'");
		sq.CloseDB();
		
		if(results.Count >= 50) {
			Application.LoadLevel("ChooseOne");
		}
		sunod();
	}
}
