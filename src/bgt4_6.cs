/*
 * Drives the screen for riddle 6 of level 4. Start reads the riddle text, its answer, the active
 * player's coins and the saved time from bugtong.db. Each frame Update runs the countdown and
 * compares the seven slot letters with the answer. A correct answer stores points and a solved
 * status, chooses the next riddle via chkBgtNum, sunod and rand, and runs the anim1 to anim6 coin
 * chain. A full wrong answer returns the clickable letters to the choices. Its static members are
 * read and written by other scripts through the class name.
 */
using UnityEngine;
using System.Collections;

public class bgt4_6 : MonoBehaviour {
	
	public TextMesh txtBugtong1;
	/// <summary>
	/// The seven answer slots. Each slot's letter is the first character of its material name, and
	/// "empty_box" names an empty slot.
	/// </summary>
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] coins = new GameObject[5];
	public Material empty_box;
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// word1 holds the answer from the riddle row, and ans holds what the slots spell in this
	/// frame.
	/// </summary>
	string bugtong1, word1, ans;
	public TextMesh txtCoins, txtSeconds, txtSec;
	public GameObject correct_bg;

	public static string profile_id;
	/// <summary>
	/// level and bugtong_id come from Start, bugtong_nxt from rand, and num_coin and profile_id
	/// from the active profile.
	/// </summary>
	public static int num_coin, bugtong_id, bugtong_nxt, level;
	public AudioClip narrator, wrong, correct;
	public static float myTimer = 200;
	/// <summary>
	/// Set false after the correct sound, and set true again elsewhere so the next attempt can play
	/// a sound.
	/// </summary>
	public static bool audio_wrong = true;
	public GameObject [] ltr_choices = new GameObject[8];

	/// <summary>
	/// anim_start makes the database reward and coin chain happen on one frame only, and
	/// timer_start freezes the timer after the solve.
	/// </summary>
	bool timer_start = true, anim_start = true;

	void Start () {
		
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 4;

		bugtong_id = 6;
		if (profile_check.narr_audio == true) {
			AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
		}

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// Column 1 of the riddle row is the text, with "LINE" turned into newlines, and column 2
		// is the answer.
		ArrayList data1 = db.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", 
		                                             "=", bugtong_id.ToString() );
		bugtong1 = data1[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = data1[2].ToString();

		data1 = db.SingleSelectWhere("player_profile", "*", "profile_status", 
		             "=", "'Active'" );
		
		num_coin = int.Parse(data1[3].ToString());
		profile_id = data1[0].ToString();
		
		// This query needs profile_id from the profile row above. Column 3 of the result is the
		// saved time that the countdown resumes from.
		data1 = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", 
		                                "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
		myTimer = float.Parse (data1 [3].ToString ());
		
		db.CloseDB();
	}

	void Update () {

		txtCoins.text = num_coin.ToString ();

		// The background volume goes to 0.5 only once no temporary "One shot audio" object from
		// PlayClipAtPoint remains.
		if (!GameObject.Find ("One shot audio")) {
			audio.volume = 0.5f;
		}

		if (timer_start == true) {
			if (myTimer > 0) {
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString ("F0");
			}
			
			// At zero the timesup scene is requested, the stored time returns to 200 and the
			// remaining points are copied from levelscore3.
			if (myTimer <= 0) {
				Application.LoadLevel ("timesup");

				dbAccess db2 = GetComponent<dbAccess>();
				db2.OpenDB("bugtong.db");
				db2.BasicQuery ("update level" + level + "_score set score" + level + "_time = (200) where (profile_id = " + profile_id 
				                + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db2.BasicQuery ("update player_profile set profile_remain_points = levelscore3 where profile_id = " + profile_id);
				db2.CloseDB();
			}
		}

		// An empty slot adds "e" here, the first letter of "empty_box".
		ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) +
				ltr[2].renderer.material.name.Substring(0, 1) + ltr[3].renderer.material.name.Substring(0, 1) +
				ltr[4].renderer.material.name.Substring(0, 1) + ltr[5].renderer.material.name.Substring(0, 1) +
				ltr[6].renderer.material.name.Substring(0, 1);

		if (ans == word1) {
			// Time.time * 0.005 reaches 1 at 200 seconds. At 100 seconds each frame covers half
			// the remaining distance.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), 
			                                             Time.time * 0.005f);
			timer_start = false;

			// First solved frame only: adds 5 to total and remaining points, then saves the
			// rounded time with status 'Deactive'.
			if (anim_start == true) {
				dbAccess db1 = GetComponent<dbAccess> ();
				db1.OpenDB ("bugtong.db");
				db1.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db1.BasicQuery ("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString ("F0") + 
				                ", score"+ level +"_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db1.CloseDB ();

				// Chooses and records the next riddle before the coins animate.
				chkBgtNum ();

				Invoke ("anim1", 1);
			}

			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;

			// Stops the background source and plays the correct sound once, until audio_wrong is
			// set true again.
			if (audio_wrong == true) {
				audio.Stop ();
				AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
				audio_wrong = false;
			}

			anim_start = false;
		}
		else if (audio_wrong == true && ltr [0].renderer.material.name.Substring (0, 9) != "empty_box" && ltr [1].renderer.material.name.Substring (0, 9) != "empty_box" &&
				 ltr [2].renderer.material.name.Substring (0, 9) != "empty_box" && ltr [3].renderer.material.name.Substring (0, 9) != "empty_box" &&
				 ltr [4].renderer.material.name.Substring (0, 9) != "empty_box" && ltr [5].renderer.material.name.Substring (0, 9) != "empty_box" &&
				 ltr [6].renderer.material.name.Substring (0, 9) != "empty_box") {
			AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);

			bgt4_6_ltr_click.counter = 0;

			// Each of the eight choices reappears if any still-clickable slot holds its first
			// letter. Hint-placed slots have their colliders off and are skipped.
			for(int i = 0; i <= 7; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}

			// Only clickable slots go back to empty_box, so hinted letters stay.
			for(int j = 0; j <= 6; j++){
				if(ltr[j].collider.enabled == true){
					ltr[j].renderer.material = empty_box;
				}
			}
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("main");
		}
	}

	/// <summary>
	/// The chain advances every 0.5 seconds. Each step after the first destroys the previous coin.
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
		// Brings the displayed coins in line with the 5 points already saved in Update.
		num_coin += 5;
	}

	/// <summary>
	/// Writes the rounded timer and the shown coin text back to the database.
	/// </summary>
	void  OnApplicationPause() {

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '"+ myTimer.ToString("F0") +"' where (profile_id = " + profile_id 
		              + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id );
		db.CloseDB();
	}

	/// <summary>
	/// Repeats the pause saves when the application quits.
	/// </summary>
	void OnApplicationQuit() {

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '"+ myTimer.ToString("F0") +"' where (profile_id = " + profile_id 
		              + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id );
		db.CloseDB();
	}

	/// <summary>
	/// After rand, a score row with status 'Active' is inserted for the new id only if this user
	/// has none for it.
	/// </summary>
	void sunod(){
		rand();

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList check = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", 
		                                          "=", profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
		
		if (check.Count < 1) {
			db.BasicQuery ("insert into level" + level + "_score" + "(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)" +
			               "values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB();
		}
		else{
			db.CloseDB();
		}
	}

	void rand(){
		// The upper bound is exclusive, so bgtLast 20 gives ids 1 to 19. Drawing the current id or
		// a solved one recurses until another id is found.
		bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id) {
			rand();
		} else {
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList check = db.SingleSelectWhereThree("level" + level + "_score", "*", "profile_id", 
			                                            "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'", "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
			db.CloseDB ();
			if(check.Count > 0){
				rand();
			}
		}
	}

	/// <summary>
	/// Reaching 50 solved rows requests the ChooseOne scene, and sunod is called either way.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList check = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", 
		                                          "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");
		db.CloseDB ();
		if (check.Count >= 50) {
			Application.LoadLevel ("ChooseOne");
		}
		sunod ();
	}
}
