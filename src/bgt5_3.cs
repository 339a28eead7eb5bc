/*
 * Runs one nine-letter puzzle round: Start loads the clue, the expected word, the active profile's
 * coins and the saved remaining time from bugtong.db for the fixed level 5, id 3. Each frame,
 * Update counts the timer down, builds the current answer from the slots' material names and
 * compares it with the stored word. The first matching frame credits points in the database,
 * chains the anim1–anim6 coin animations and, through chkBgtNum, sunod and rand, chooses and
 * registers the next puzzle. A full but wrong answer plays the wrong clip and returns
 * player-placed letters to their choice tiles. The static fields are shared with the hint, skip,
 * letter and next-button scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt5_3 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public Material empty_box;
	public GameObject correct_bg;
	/// <summary>
	/// Answer slots; a slot's letter is the first character of its material name, and a material
	/// name starting with "empty_box" marks it as unfilled.
	/// </summary>
	public GameObject[] ltr = new GameObject[9];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// Clickable letter tiles that Update's reset loop matches to slots by the first character of
	/// their material names.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[10];
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	/// <summary>
	/// Remaining seconds; Start replaces the 150 default with the saved value, and sunod and the
	/// skip button write it into new score rows.
	/// </summary>
	public static float myTimer = 150f;
	private bool timer_start= true;
	private string bugtong1;
	private string word1;
	private string ans;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Lets the correct or wrong clip play once per attempt; cleared after the correct clip plays,
	/// and set again by bgt5_3_ltr_retrieve and bgt5_3_susunod.
	/// </summary>
	public static bool audio_wrong = true;
	/// <summary>
	/// Makes the database credit, next-puzzle choice and coin animation run only on the first frame
	/// the answer matches.
	/// </summary>
	private bool anim_start = true;
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 5;
		bugtong_id = 3;
		if(profile_check.narr_audio==true){	
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		// In the returned row, column 1 is the clue text with "LINE" markers for line breaks, and
		// column 2 is the expected word.
		ArrayList results1 = db.SingleSelectWhere ("level"+level+"_bugtong", "*", "bugtong"+level+"_id","=", bugtong_id.ToString());
		bugtong1 = (results1 [1].ToString ());
		txtBugtong1.text = bugtong1.Replace ("LINE", "\n");
		word1 = results1 [2].ToString ();
		
		// In the active profile's row, column 0 is the profile id and column 3 is the coin count.
		ArrayList results3 = db.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse (results3 [3].ToString ());
		profile_id = results3 [0].ToString ();
		// Expects a score row for this profile and puzzle; its column 3 holds the remaining time
		// that the round resumes from.
		ArrayList results2 = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_id,
		                                              "bugtong"+level+"_id", "=", bugtong_id.ToString ());
		myTimer = float.Parse(results2 [3].ToString ());
		db.CloseDB ();	
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString ();
		// PlayClipAtPoint plays through a temporary object named "One shot audio", so the
		// background volume is reset only once no such clip is still playing.
		if (!GameObject.Find ("One shot audio")) {
			audio.volume = 0.5f;
		}
		if (timer_start == true) {
			// Counts down by frame time and shows whole seconds; for example, 12.6 is shown as
			// "13" because F0 rounds.
			if (myTimer > 0) {
				myTimer -= Time.deltaTime;
				txtSeconds.text =myTimer.ToString("F0");
			}
			if (myTimer <= 0) {
				Application.LoadLevel ("timesup");
				dbAccess db = GetComponent<dbAccess> ();
				db.OpenDB ("bugtong.db");
				db.BasicQuery ("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
				db.BasicQuery ("update player_profile set profile_remain_points = levelscore4 where profile_id = " + profile_id);
				db.CloseDB ();
			}
		}
		// Builds the answer from the first character of each slot's material name, in slot order;
		// an empty slot contributes the "e" of "empty_box".
		ans = ltr [0].renderer.material.name.Substring (0, 1) + ltr [1].renderer.material.name.Substring (0, 1) + ltr [2].renderer.material.name.Substring (0, 1)
		+ ltr [3].renderer.material.name.Substring (0, 1) + ltr [4].renderer.material.name.Substring (0, 1) + ltr [5].renderer.material.name.Substring (0, 1)
		+ ltr [6].renderer.material.name.Substring (0, 1) + ltr [7].renderer.material.name.Substring (0, 1) + ltr [8].renderer.material.name.Substring (0, 1);
		if (ans == word1) { 
			// The interpolation fraction grows with Time.time, so the banner moves toward its
			// target faster the longer the scene has been running.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3 (-0.000000483250027f, -0.0000006589573f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// First matching frame only: adds 5 to the total and remaining points, stores the
			// remaining seconds, marks this puzzle 'Deactive', chooses the next puzzle, and starts
			// the coin animation one second later.
			if (anim_start == true) {
				dbAccess db = GetComponent<dbAccess> ();
				db.OpenDB ("bugtong.db");
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db.BasicQuery ("update level"+level+"_score set score"+level+"_time = " + myTimer.ToString("F0") + ", score"+level+"_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");					
				db.CloseDB ();
				chkBgtNum ();
				Invoke ("anim1", 1);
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
		} else if (audio_wrong == true) {
			if (ltr[0].renderer.material.name.Substring (0, 9) != "empty_box" && ltr[1].renderer.material.name.Substring (0, 9) != "empty_box" && ltr[2].renderer.material.name.Substring (0, 9) != "empty_box" 
			    	&& ltr[3].renderer.material.name.Substring (0, 9) != "empty_box" && ltr[4].renderer.material.name.Substring (0, 9) != "empty_box" && ltr[5].renderer.material.name.Substring (0, 9) != "empty_box" 
			    	&& ltr[6].renderer.material.name.Substring (0, 9) != "empty_box" && ltr[7].renderer.material.name.Substring (0, 9) != "empty_box" && ltr[8].renderer.material.name.Substring (0, 9) != "empty_box"){
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				bgt5_3_ltr_click.counter = 0;
				// Re-shows each of the ten choice tiles whose letter matches a slot the player
				// filled; slots filled by a hint have their collider disabled and are skipped.
				for (int i = 0; i <= 9; i++) {
					for (int s = 0; s <= ltr.Length - 1; s++) {
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					}
				}
				// Empties only the player-filled slots, so hinted letters stay in place.
				for (int i = 0; i <= 8; i++) {
					if (ltr[i].collider.enabled ==true) {
						ltr[i].renderer.material = empty_box;
					}
				}
			}
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("main");
		}
	}
	/// <summary>
	/// The coin chain runs in half-second steps: each step destroys the previous coin and plays the
	/// next, and anim6 then adds the 5 coins in memory, matching the 5 points already written to
	/// the database.
	/// </summary>
	void anim1(){
		coins [0].animation.Play ();
		Invoke ("anim2", 0.5f);
	}
	void anim2(){
		Destroy (coins [0]);
		coins [1].animation.Play ();
		Invoke ("anim3", 0.5f);
	}
	void anim3(){
		Destroy (coins [1]);
		coins [2].animation.Play ();
		Invoke ("anim4", 0.5f);
	}
	void anim4(){
		Destroy (coins [2]);
		coins [3].animation.Play ();
		Invoke ("anim5", 0.5f);
	}
	void anim5(){
		Destroy (coins [3]);
		coins [4].animation.Play ();
		Invoke ("anim6", 0.5f);
	}
	void anim6(){
		Destroy (coins [4]);
		num_coin += 5;
	}
	/// <summary>
	/// On pause, saves the remaining seconds and the displayed coin count; txtCoins shows num_coin
	/// because Update copies it every frame.
	/// </summary>
	void OnApplicationPause ()
	{
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		db.BasicQuery ("update level"+level+"_score set score"+level+"_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB ();
	}

	/// <summary>
	/// Stores the same two values as the pause handler when the application quits.
	/// </summary>
	void OnApplicationQuit ()
	{
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		db.BasicQuery ("update level"+level+"_score set score"+level+"_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB ();
	}
	/// <summary>
	/// Chooses the next puzzle with rand, then inserts an 'Active' score row for it with the
	/// current remaining seconds, unless the profile already has a row for that puzzle.
	/// </summary>
	void sunod ()
	{
		rand ();
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		ArrayList results = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "bugtong"+level+"_id", "=", bugtong_nxt.ToString ());
		if (results.Count < 1) {
			db.BasicQuery ("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB ();
		} else {
			db.CloseDB ();
		}

	}
	/// <summary>
	/// The int overload of Random.Range excludes its maximum, so ids run from 1 to bgtLast - 1. The
	/// method draws again, recursively, while the id equals the current puzzle or the profile has
	/// already marked it 'Deactive'.
	/// </summary>
	void rand(){

		bugtong_nxt = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id) {
			rand ();
		} else {
			dbAccess db = GetComponent<dbAccess> ();
			db.OpenDB ("bugtong.db");
			ArrayList results = db.SingleSelectWhereThree ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score"+level+"_status", "=", "'Deactive'","bugtong"+level+"_id", "=", bugtong_nxt.ToString ());
			db.CloseDB ();
			if (results.Count>0) {
				rand();
			}
		}
	}
	/// <summary>
	/// Counts the profile's 'Deactive' rows for this level and loads the Finish scene at 50 or
	/// more; the next puzzle is still chosen afterwards in every case.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		ArrayList results = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score"+level+"_status", "=", "'Deactive'");
		db.CloseDB ();
		if (results.Count >= 50) {
			Application.LoadLevel ("Finish");
		}
		sunod ();
	}
}
