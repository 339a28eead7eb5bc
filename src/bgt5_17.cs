/*
 * Runs the level 5, riddle 17 screen, which has eight answer slots. Start loads the riddle text,
 * the answer, the Active profile's coins and the stored remaining time. Update then counts the
 * timer down and builds an eight-letter guess from the slot materials each frame. A correct guess
 * rewards 5 points once, marks the score row Deactive, chooses and registers the next riddle, and
 * starts the coin animations. A full wrong guess plays a sound and empties the unlocked slots. The
 * static fields are shared with this riddle's hint, letter and button scripts.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt5_17 : MonoBehaviour {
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
	/// Static so the hint and button scripts can reach the profile, coins and riddle ids. Start
	/// fills them, except bugtong_nxt, which rand sets.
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
	/// Set false once the answer matches, which freezes the countdown.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// Guards the one-time reward, next-riddle selection and coin animation on the first matching
	/// frame.
	/// </summary>
	private bool anim_start = true;
	/// <summary>
	/// Eight answer slots, each showing a letter material or one whose name starts with
	/// "empty_box".
	/// </summary>
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];

	/// <summary>
	/// Seconds left. Start overwrites 150 with the stored value, and the value is saved on pause,
	/// quit, solve and time-up.
	/// </summary>
	public static float myTimer = 150f;
	/// <summary>
	/// Allows one correct sound and gates the wrong-answer branch. Outside scripts set it back to
	/// true.
	/// </summary>
	public static bool audio_wrong = true;
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution (480, 800, true);

		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 5;

		bugtong_id = 17;

		if (profile_check.narr_audio == true) {
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess db = gameObject.GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList bgt = new ArrayList();
		// Indexes 1 and 2 of the result are used as the riddle text and its answer, and "LINE" in
		// the text becomes a line break.
		bgt = db.SingleSelectWhere("level" + level +"_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
		
		bugtong1 =  bgt[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = bgt[2].ToString();

		// Index 3 of the Active profile row is the coin count, and index 0 is the profile id used
		// in later queries.
		bgt = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(bgt[3].ToString());
		profile_id = bgt[0].ToString();

		// Index 3 of this riddle's score row is the saved time, so the clock resumes where it
		// stopped.
		bgt = db.SingleSelectWhereTwo("level" + level +"_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(bgt[3].ToString());

		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {

		txtCoins.text = num_coin.ToString ();

		// "One shot audio" is the name Unity gives the temporary object from PlayClipAtPoint. With
		// none alive, this object's audio goes back to 0.5 volume.
		if (GameObject.Find ("One shot audio") == false) {
			audio.volume = 0.5f;
		}

		if (timer_start == true) {
			if (myTimer > 0f) {
				myTimer -= Time.deltaTime;
				// Shown with no decimals, so 7.4 displays as "7".
				txtSeconds.text = myTimer.ToString("F0");
			}
			// Time-up resets the stored time to 150 and copies the levelscore4 column into
			// remaining points.
			if (myTimer <= 0f) {
				Application.LoadLevel ("timesup");

				dbAccess db = gameObject.GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = " + profile_id);

				db.CloseDB();
			}
		}
		
		// Builds the guess from the first character of each slot's material name. An empty slot
		// contributes "e", so the guess can only equal word1 once every slot holds the right
		// letter.
		ans = ltr[0].renderer.material.name.Substring(0,1) + 
		ltr[1].renderer.material.name.Substring(0,1) + 
		ltr[2].renderer.material.name.Substring(0,1) + 
		ltr[3].renderer.material.name.Substring(0,1) + 
		ltr[4].renderer.material.name.Substring(0,1) + 
		ltr[5].renderer.material.name.Substring(0,1) + 
		ltr[6].renderer.material.name.Substring(0,1) + 
		ltr[7].renderer.material.name.Substring(0,1);

		if (ans == word1) {
			// Because the factor is Time.time × 0.005, the panel moves a growing share of the way
			// each frame and sits on the target from Time.time 200 onward.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-0.0000004832499643868f,-0.00000065895727081128f,-0.5258341f), Time.time * 0.005f);

			timer_start = false;

			if (anim_start == true) {

				dbAccess db = gameObject.GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				
				// Pays 5 into both total and remaining points. The Deactive status is what rand
				// and chkBgtNum count as solved.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+ myTimer.ToString("F0") +", score"+level+"_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
				
				db.CloseDB();

				// Sets bugtong_nxt and its score row before the next button can be pressed.
				chkBgtNum();
				 
				// After 1 s, anim1 to anim6 run 0.5 s apart, and anim6 adds 5 to num_coin.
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

		} else if ((audio_wrong == true) && (ltr[0].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[1].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[2].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[3].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[4].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[5].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[6].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[7].renderer.material.name.Substring(0,9) != "empty_box")) {
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt5_17_ltr_click.counter = 0;

			// Brings back each of the eight choice tiles whose letter sits in an unlocked slot. It
			// must run before the slots are cleared, since it reads their letters. Hint-placed
			// slots have their collider off, so their tiles stay hidden.
			for (var a = 0; a <= 7; a++) {
				for (int s = 0; s <= ltr.Length - 1; s++) {
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[a].renderer.material.name.Substring(0,1)) {
						ltr_choices[a].renderer.enabled = true;
						ltr_choices[a].collider.enabled = true;
					}
				}
			}

			// Empties only unlocked slots, leaving hint letters in place.
			for (var b = 0; b <= 7; b++) {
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
		// Runs about 3.5 s after the solve and matches the 5 points already saved.
		num_coin = num_coin + 5;
	}

	/// <summary>
	/// Saves the rounded timer and the displayed coin text. OnApplicationQuit does the same.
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
	/// Gets a next riddle from rand and inserts an Active score row for it with the current timer,
	/// unless this user already has one.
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
	/// Random.Range with ints never returns bgtLast itself, so bgtLast 51 gives 1 to 50. A pick
	/// equal to the current riddle, or one this user already finished, triggers another call to
	/// itself.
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
	/// Loads Finish when this user has 50 or more Deactive rows, then calls sunod regardless.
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
