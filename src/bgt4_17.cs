/*
 * Runs puzzle 17 of level 4, a six-letter riddle. Start reads the riddle, its answer word, the
 * active profile's coins and the saved remaining time from bugtong.db. Update counts down, spells
 * the guess from the first letters of the six slot materials, and compares it with the word. A
 * match awards 5 points, marks the score row 'Deactive', picks the next unsolved puzzle into
 * bugtong_nxt, and starts a five-step coin animation. Six filled slots that don't match send the
 * unlocked letters back to their choices. Its static fields are separate from bgt4_16's and are
 * used by the bgt4_17 button scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt4_17 : MonoBehaviour {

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
	/// Shared coin balance, shown by Update every frame and raised by 5 in anim6.
	/// </summary>
	public static int num_coin;
	public static int bugtong_id;
	/// <summary>
	/// Id chosen by rand after a solve, for the next puzzle's scene.
	/// </summary>
	public static int bugtong_nxt;
	public static int level;
	
	bool timer_start = true;
	bool anim_start = true;
	/// <summary>
	/// Seconds left, overwritten in Start by the value stored in the score row, and carried into
	/// the next puzzle's row by sunod.
	/// </summary>
	public static float myTimer = 200;
	
	public AudioClip narrator;
	
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Cleared after the correct clip plays, so the sound plays once; scripts that empty a slot or
	/// load the next puzzle set it back.
	/// </summary>
	public static bool audio_wrong = true;
	
	public GameObject[] ltr = new GameObject[6];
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
		bugtong_id = 17;
		
		if(profile_check.narr_audio) {
				AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
			}

		dbAccess sq = GetComponent<dbAccess>();
		sq.OpenDB("bugtong.db");
		string tableLevel = "level"+level+"_bugtong";
		// Column 1 is the riddle text, with LINE marking line breaks, and column 2 is the answer
		// word.
		ArrayList results = sq.SingleSelectWhere(tableLevel, "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		
		bugtong1 = results[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = results[2].ToString();
		
		// Column 3 of the 'Active' profile row is the coin balance, and column 0 is its id.
		results = sq.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(results[3].ToString());
		profile_id = results[0].ToString();
		
		string score = "level"+level+"_score";
		// Column 3 of the profile's score row for this puzzle holds the saved remaining time.
		results = sq.SingleSelectWhereTwo(score, "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(results[3].ToString());
		sq.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		
		// Half volume is applied only while no temporary "One shot audio" object from
		// PlayClipAtPoint exists.
		if(!GameObject.Find("One shot audio")) {
			audio.volume = 0.5f;
		}
		
		if(timer_start) {
			if(myTimer > 0) {
				myTimer -= Time.deltaTime;
				// Shown rounded to whole seconds.
				txtSeconds.text = myTimer.ToString("F0");
			}
			// At zero, the time-up scene is requested and the stored time is set to 200.
			if(myTimer <= 0) {
				Application.LoadLevel("timesup");
			
				dbAccess sq = GetComponent<dbAccess>();
				sq.OpenDB("bugtong.db");
				sq.BasicQuery("update level"+level+"_score set score"+level+"_time = (200) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				sq.BasicQuery("update player_profile set profile_remain_points = levelscore3 where profile_id = "+profile_id);
				sq.CloseDB();
			}
		}
		
		// Six slots give a six-character guess; an empty slot contributes the 'e' of empty_box.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1)
		+ ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1)
		+ ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1);
		
		if(ans == word1) {
			// The lerp factor Time.time * 0.005 reaches 1 after 200 s of play, when the panel
			// lands on the target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.0000004832500f,-0.0000006589573f,-0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// Guarded so the database writes, chkBgtNum and the coin chain run only on the first
			// matching frame, even though this branch repeats every frame.
			if(anim_start) {
				dbAccess sq = GetComponent<dbAccess>();
				sq.OpenDB("bugtong.db");
				// Adds 5 to both point columns now; the on-screen balance rises only when anim6
				// runs about 3.5 s later.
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
			
			// Clearing audio_wrong also blocks the wrong-guess branch below.
			if(audio_wrong) {
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box"
			&& ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box") {
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt4_17_ltr_click.counter = 0;
			// Each of the eight choices is re-enabled when an unlocked slot holds its first
			// letter.
			for(int i = 0; i <= 7; i++) {
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			// Slots locked by a hint keep their collider off, so they keep their letter here.
			for(int i = 0; i <= 5; i++) {
				if(ltr[i].collider.enabled)
					ltr[i].renderer.material = empty_box;
			}
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// Chain of coin steps 0.5 s apart: play the next coin's animation, destroy the previous one,
	/// and finally add 5 to num_coin.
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
	/// Stores the time as whole seconds and the balance taken from the txtCoins text.
	/// </summary>
	void OnApplicationPause () {
		dbAccess sq = GetComponent<dbAccess>();
		sq.OpenDB("bugtong.db");
		sq.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		sq.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		sq.CloseDB();
	}
	
	void OnApplicationQuit () {
		dbAccess sq = GetComponent<dbAccess>();
		sq.OpenDB("bugtong.db");
		sq.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		sq.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		sq.CloseDB();
	}
	
	/// <summary>
	/// Registers the drawn next puzzle with an 'Active' row holding the current remaining time,
	/// e.g. '95', unless the user already has a row for it.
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
		// The int overload excludes the upper bound, giving ids 1 to bgtLast - 1.
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		// Recursion repeats the draw for this puzzle's own id, or for any id the user has already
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
	/// Counts the user's 'Deactive' rows; 50 or more requests the ChooseOne scene, and sunod is
	/// called in either case.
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
