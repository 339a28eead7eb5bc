/*
 * Runs one riddle screen for level 5, riddle 16. Start reads the riddle text and its answer from
 * the database, along with the Active profile's coins and the remaining seconds saved in its score
 * row. Each frame, Update counts down, spells a guess from the first letter of each of the six
 * slot materials and compares it with the answer. A match pays 5 points, marks the riddle
 * Deactive, picks the next riddle and starts a chain of coin animations. The static fields are
 * read and written by the hint, skip, next and letter scripts, so Start must run before those
 * scripts act.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt5_16 : MonoBehaviour {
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
	/// These are static so the button scripts can read the profile, coins, level and riddle ids
	/// without holding a reference. Start sets them, and rand sets bugtong_nxt.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Cleared on the first solved frame, which stops both the countdown and the time-up branch.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// Lets the database reward, the next-riddle choice and the coin animation run only on the
	/// first frame the guess matches.
	/// </summary>
	private bool anim_start = true;
	/// <summary>
	/// Answer slots. Each one shows either a letter material or a material whose name begins with
	/// "empty_box".
	/// </summary>
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];

	/// <summary>
	/// Remaining seconds. Start replaces the initial 150 with the stored value, and the value is
	/// written back on pause, quit, a solve and time-up.
	/// </summary>
	public static float myTimer = 150f;
	/// <summary>
	/// Stays true until the correct sound has played; the letter-retrieve and next scripts set it
	/// back to true. The wrong-answer branch also runs only while it is true.
	/// </summary>
	public static bool audio_wrong = true;
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution (480, 800, true);

		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 5;

		bugtong_id = 16;

		if (profile_check.narr_audio == true) {
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess db = gameObject.GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList bgt = new ArrayList();
		// Indexes 1 and 2 of the returned list are used as the riddle text and its answer. The
		// text's "LINE" markers are turned into line breaks.
		bgt = db.SingleSelectWhere("level" + level+"_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
		
		bugtong1 =  bgt[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = bgt[2].ToString();

		// From the Active profile, index 3 gives the coin count and index 0 gives the profile id
		// used by the later queries.
		bgt = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(bgt[3].ToString());
		profile_id = bgt[0].ToString();

		// Index 3 of this profile's score row for this riddle is the time to resume from, so
		// leaving and returning keeps the clock where it was.
		bgt = db.SingleSelectWhereTwo("level" + level+"_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(bgt[3].ToString());

		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {

		txtCoins.text = num_coin.ToString ();

		// Unity names the temporary object created by PlayClipAtPoint "One shot audio". When no
		// such object exists, the scene's own audio returns to half volume.
		if (GameObject.Find ("One shot audio") == false) {
			audio.volume = 0.5f;
		}

		if (timer_start == true) {
			if (myTimer > 0f) {
				myTimer -= Time.deltaTime;
				// The value is shown rounded, so 12.6 seconds displays as "13".
				txtSeconds.text = myTimer.ToString("F0");
			}
			// On time-up, the stored time goes back to 150 for the next attempt, and remaining
			// points are set from the levelscore4 column.
			if (myTimer <= 0f) {
				Application.LoadLevel ("timesup");

				dbAccess db = gameObject.GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = " + profile_id);

				db.CloseDB();
			}
		}
		
		// Each slot adds the first character of its material name. A letter material named "B..."
		// adds "B", while an empty slot adds "e", so six filled slots produce a six-letter guess
		// to compare with word1.
		ans = ltr[0].renderer.material.name.Substring(0,1) + 
		ltr[1].renderer.material.name.Substring(0,1) + 
		ltr[2].renderer.material.name.Substring(0,1) + 
		ltr[3].renderer.material.name.Substring(0,1) + 
		ltr[4].renderer.material.name.Substring(0,1) + 
		ltr[5].renderer.material.name.Substring(0,1);

		if (ans == word1) {
			// The Lerp factor grows with Time.time, so the panel closes on its target faster each
			// frame and lands on it once Time.time reaches 200 (200 × 0.005 = 1).
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-0.0000004832499643868f,-0.00000065895727081128f,-0.5258341f), Time.time * 0.005f);

			timer_start = false;

			if (anim_start == true) {

				dbAccess db = gameObject.GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				
				// Adds the 5-point reward to both total and remaining points. The Deactive status
				// marks this riddle as solved for rand and chkBgtNum.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+ myTimer.ToString("F0") +", score"+level+"_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
				
				db.CloseDB();

				// Chooses and registers the next riddle before the animation starts, so
				// bugtong_nxt is ready for the next button.
				chkBgtNum();
				 
				// Starts anim1 through anim6 after a 1 s delay, spaced 0.5 s apart. anim6 then
				// adds the same 5 coins to the on-screen count.
				Invoke("anim1", 1F);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;

			if (audio_wrong == true) {
						audio.Stop ();
						AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);

						audio_wrong = false;
			}

			anim_start = false;

		} else if ((audio_wrong == true) && (ltr[0].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[1].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[2].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[3].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[4].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[5].renderer.material.name.Substring(0,9) != "empty_box")) {
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			// Resets the letter-click counter that the hint and letter scripts also change.
			bgt5_16_ltr_click.counter = 0;

			// Shows the placed choices again. Only boxes whose collider is still on are cleared, so
			// hint-placed letters stay.
			for (var a = 0; a <= 7; a++) {
				// Each of the eight choice tiles is shown again if any unlocked slot holds its
				// letter. This must run before the slots are emptied below, because it reads their
				// letters.
				for (int s = 0; s <= ltr.Length - 1; s++) {
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[a].renderer.material.name.Substring(0,1)) {
						ltr_choices[a].renderer.enabled = true;
						ltr_choices[a].collider.enabled = true;
					}
				}
			}

			for (var b = 0; b <= 5; b++) {
				if (ltr[b].collider.enabled == true) {
					ltr[b].renderer.material = empty_box;
				}
			}
		}
		
		//If you press the escape button, load the "main" level.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}
	
	void anim1 () {
		coins[0].animation.Play();
		Invoke("anim2", 0.5F);
	}
	void anim2 () {
		Destroy (coins[0]);
		coins[1].animation.Play();
		Invoke("anim3", 0.5F);
	}
	void anim3 () {
		Destroy (coins[1]);
		coins[2].animation.Play();
		Invoke("anim4", 0.5F);
	}
	void anim4 () {
		Destroy (coins[2]);
		coins[3].animation.Play();
		Invoke("anim5", 0.5F);
	}
	void anim5 () {
		Destroy (coins[3]);
		coins[4].animation.Play();
		Invoke("anim6", 0.5F);
	}
	void anim6 () {
		Destroy (coins[4]);
		// Runs about 3.5 s after the solve, once the last coin has been removed.
		num_coin = num_coin + 5;
	}

	/// <summary>
	/// Saves the rounded timer and the coin count as shown in txtCoins, which Update copies from
	/// num_coin each frame. OnApplicationQuit writes the same two values.
	/// </summary>
	void OnApplicationPause () {
		
		dbAccess db = gameObject.GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString("F0") +"' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);

		db.CloseDB();
		
	}

	void OnApplicationQuit () {
		
		dbAccess db = gameObject.GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString("F0") +"' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		
		db.CloseDB();
		
	}

	/// <summary>
	/// Picks the next riddle through rand. If this user has no score row for it yet, inserts one
	/// marked Active with the current timer value.
	/// </summary>
	void sunod () {

		rand ();

		dbAccess db = gameObject.GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");

		ArrayList bgt = new ArrayList();
		bgt = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString());

		if (bgt.Count < 1) {
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+ myTimer.ToString("F0") +"', 'Active')");
		
			db.CloseDB();
		} else {
			db.CloseDB();
		}
	}

	/// <summary>
	/// Integer Random.Range excludes its upper bound, so with bgtLast at 51 the draw is 1 to 50.
	/// The method calls itself again when the pick is the current riddle or one already Deactive
	/// for this user.
	/// </summary>
	void rand () {

		bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);

		if (bugtong_nxt == bugtong_id) {
			rand ();
		} else  {

			dbAccess db = gameObject.GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");

			ArrayList bgt = new ArrayList();
			bgt = db.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'", "bugtong" + level + "_id", "=", bugtong_nxt.ToString());

			db.CloseDB();

			if (bgt.Count > 0) {
				rand ();
			}

		}
	}

	/// <summary>
	/// Counts this user's Deactive score rows and loads the Finish scene at 50 or more. sunod is
	/// called in either case.
	/// </summary>
	void chkBgtNum () {
		
		dbAccess db = gameObject.GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");

		ArrayList bgt = new ArrayList();
		bgt = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");

		db.CloseDB();

		if (bgt.Count >= 50) {
			Application.LoadLevel ("Finish");
		}
		sunod ();
	}
}
