/*
 * Runs one puzzle screen. Start loads the puzzle text, the answer word, the active profile's coins
 * and this puzzle's saved seconds from the database. Update then counts the seconds down, builds
 * an answer from the first letter of each box's material and compares it with the stored word. The
 * click, hint, skip and next scripts share state with this class through its static fields
 * (num_coin, profile_id, audio_wrong, myTimer, bugtong_nxt). A correct answer saves the reward and
 * finished status, picks and registers the next puzzle, and then plays a timed chain of coin
 * animations; a timeout loads the timesup scene.
 */
using UnityEngine;
using System.Collections;

public class bgt2_24 : MonoBehaviour {

	public TextMesh txtBugtong1;

	/// <summary>
	/// This material is put back into boxes that are cleared after a wrong full answer. Its name
	/// must begin with "empty_box", because every emptiness test compares exactly those first nine
	/// characters.
	/// </summary>
	public Material empty_box;

	string bugtong1;
	string word1;
	/// <summary>
	/// Rebuilt every frame from the first character of each box's material name, so a box still
	/// showing the empty material adds "e".
	/// </summary>
	string ans;

	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;

	public GameObject correct_bg;

	public static string profile_id;
	/// <summary>
	/// These fields are static so the hint, skip and next scripts can read and change them without
	/// a reference to this component, and they keep their values across scene loads.
	/// </summary>
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;

	public static int level;

	public AudioClip narrator;
	public AudioClip wrong, correct;

	/// <summary>
	/// Cleared once the answer matches, which freezes myTimer at the seconds left that are then
	/// saved.
	/// </summary>
	bool timer_start = true;
	public static float myTimer = 300;
	/// <summary>
	/// A shared gate: while it is true, a correct answer plays the success sound once and a filled
	/// wrong answer is handled. The letter-retrieve and next-button scripts set it back to true.
	/// </summary>
	public static bool audio_wrong = true;

	/// <summary>
	/// Limits the database reward and the coin animation chain to the first frame on which the
	/// answer matches.
	/// </summary>
	bool anim_start = true;

	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// After a wrong answer, a choice is shown again when its material's first character matches a
	/// letter still in a clickable box.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];

	// Use this for initialization
	void Start () {		
		Screen.SetResolution (480, 800, true);

		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		//INDICATE LEVEL AND BUGTONG NUM HERE
		level = 2;
		bugtong_id = 24;

		if(profile_check.narr_audio == true) {
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess dB = GetComponent<dbAccess> ();
		dB.OpenDB("bugtong.db");
		ArrayList result;

		// Column 1 of the row is the display text, with each "LINE" marker turned into a line
		// break; column 2 is the answer word that Update compares against.
		result = dB.SingleSelectWhere
			("level" + level + "_bugtong","*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
		bugtong1 = result[1].ToString();
		txtBugtong1.text = bugtong1.Replace ("LINE","\n");		
		word1 = result[2].ToString();

		// Coins come from column 3 and the profile id from column 0 of the row whose status is
		// 'Active'.
		result = dB.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(result[3].ToString());
		profile_id = result[0].ToString ();

		// Column 3 of this profile's score row holds the seconds left, so the countdown resumes
		// from the saved value instead of starting from 300.
		result = dB.SingleSelectWhereTwo ("level" + level + "_score","*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(result[3].ToString());

		dB.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {		
		txtCoins.text = num_coin.ToString ();

		// PlayClipAtPoint creates a temporary object named "One shot audio", so this component's
		// own volume is set to 0.5 only while no one-shot clip exists.
		if(GameObject.Find("One shot audio")) {
			//do nothing lang
		}
		else {
			audio.volume = 0.5f;
		}

		if(timer_start == true) {
			if(myTimer > 0) {
				myTimer -= Time.deltaTime;
				// "F0" shows whole seconds, so 12.6 displays as 13.
				txtSeconds.text = myTimer.ToString ("F0");
			}
			if(myTimer <= 0) {
				Application.LoadLevel("timesup");
				//update sa db na time out na
				dbAccess dB = GetComponent<dbAccess> ();
				dB.OpenDB("bugtong.db");
				// On timeout the saved time is set to 300, and the remaining points are copied
				// from the profile's levelscore1 column.
				dB.BasicQuery ("update level" + level + "_score set score" + level + "_time = (300) " +
					"where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				dB.BasicQuery ("update player_profile set profile_remain_points = levelscore1 where profile_id = "
					+ profile_id);
				dB.CloseDB();
			}
		}		

		// For example, boxes whose materials start with K, A, M and A give "KAMA", compared
		// case-sensitively with word1; an empty box contributes "e".
		ans = ltr[0].renderer.material.name.Substring(0,1)+
			ltr[1].renderer.material.name.Substring(0,1)+
				ltr[2].renderer.material.name.Substring(0,1)+
				ltr[3].renderer.material.name.Substring(0,1);

		if (ans == word1) {
			//eto yung door na magbubukas tapos may coins na lalabas
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position,new Vector3(-0.00000048325f,-6.589573E-07f,-0.5258341f),Time.time*0.005f);
			timer_start = false;

			if(anim_start == true) {
				//update sa db yung na answer niya to equate sa 5 coins
				dbAccess dB = GetComponent<dbAccess> ();
				dB.OpenDB("bugtong.db");
				// The 5 points go into the database at once, but the in-memory num_coin gains them
				// only in anim6, so the displayed count lags by 5 until the coins finish.
				dB.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), " +
					"profile_remain_points = (profile_remain_points + 5) " +
						"where profile_id = " + profile_id + "");
				// Stores the frozen seconds, so 87.4 left is written as 87. The 'Deactive' status
				// makes rand and the skip button pass over this id from now on.
				dB.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString ("F0") + ", " +
					"score" + level + "_status = 'Deactive' " +
						"where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				dB.CloseDB(); 

				//okay tapos tawag na susunod na bugtong
				chkBgtNum();

				// Starts the coin chain one second after solving; each step schedules the next
				// half a second later.
				Invoke("anim1", 1);
			}

			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;

			if(audio_wrong == true) {
				//remove lang muna yung audio ng pagkamali
				audio.Stop();
				//audio ng pagkatama
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				// Stops the success sound from replaying on every later frame; the flag stays
				// false until a retrieve click or the next button resets it.
				audio_wrong = false;
			}

			anim_start = false;
		}
		else {
			if(audio_wrong == true) {
				// Only when all four boxes are filled and wrong: every placed choice is shown again and
				// the boxes still clickable are emptied, keeping hint letters, whose colliders are
				// off.
				if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
				   ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
				   ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
				   ltr[3].renderer.material.name.Substring(0,9) != "empty_box") {
					AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);	
					// Resets the placed-letter count kept by the letter-click script, whose own
					// increment stops at 4.
					bgt2_24_ltr_click.counter = 0;
					
					// Checks eight choices against four boxes. Hint boxes have their collider off,
					// so the letters they hold never bring a choice back.
					for(int x=0;x<=7;x++) {
						for(int s = 0; s <= ltr.Length - 1; s++) {
							if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
								ltr_choices[x].renderer.enabled=true;
								ltr_choices[x].collider.enabled=true;
							}
						}
					}
					
					// Only clickable boxes are emptied, so hint letters stay in place for the next
					// try.
					for(int ctr=0;ctr<=3;ctr++) {
						if(ltr[ctr].collider.enabled==true) {
							ltr[ctr].renderer.material = empty_box;
						}
					}
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}

	void anim1() {
		// Each step destroys the previous coin and plays the next one, so the five coins start 1,
		// 1.5, 2, 2.5 and 3 seconds after solving.
		coins[0].animation.Play();
		Invoke ("anim2", 0.5f);
	}

	void anim2() {
		Destroy(coins[0]);

		coins[1].animation.Play();
		Invoke ("anim3", 0.5F);
	}

	void anim3() {
		Destroy(coins[1]);
		
		coins[2].animation.Play();
		Invoke ("anim4", 0.5F);
	}

	void anim4() {
		Destroy(coins[2]);
		
		coins[3].animation.Play();
		Invoke ("anim5", 0.5F);
	}

	void anim5() {
		Destroy(coins[3]);
		
		coins[4].animation.Play();
		Invoke ("anim6", 0.5F);
	}

	void anim6() {
		Destroy(coins[4]);
		
		// Runs 3.5 seconds after solving and matches the on-screen count to the 5 points already
		// saved.
		num_coin += 5;
	}

	void OnApplicationPause() {
		//mechanics pag lumalabas din dapat may bagong entry dapat sa controller
		dbAccess dB = GetComponent<dbAccess> ();
		dB.OpenDB ("bugtong.db");

		//i-update yung time ng bugtong na yun
		dB.BasicQuery ("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString ("F0") + "' " +
		               "where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		
		// Remaining points are written from the displayed coin text, which shows num_coin as of
		// the last Update.
		dB.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + 
		               " where profile_id = " + profile_id);
		dB.CloseDB ();	
	}
	
	void OnApplicationQuit() {
		//mechanics pag lumalabas din dapat may bagong entry dapat sa controller
		dbAccess dB = GetComponent<dbAccess> ();
		dB.OpenDB ("bugtong.db");
		
		//i-update yung time ng bugtong na yun
		dB.BasicQuery ("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString ("F0") + "' " +
		               "where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		
		dB.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + 
		               " where profile_id = " + profile_id);
		dB.CloseDB ();	
	}	

	void sunod() {
		//search na random na kung available na yung random num 
		//pag available na, i-update na yung bugtong num sa profile_status na Active sa score db
		//tapos pag insert na sa array and tawag sa susunod na bugtong
		rand ();

		dbAccess dB = GetComponent<dbAccess> ();
		dB.OpenDB ("bugtong.db");
		ArrayList result;

		result = dB.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=",
		                                  profile_check.user_id.ToString (), "bugtong" + level + "_id", "=", bugtong_nxt.ToString ());

		// A score row is inserted only if this profile has none yet for the next id. It starts
		// with the current seconds left, so solving with 123.4 left gives the next puzzle '123'.
		if(result.Count < 1) {
			//magiinput sa score
			dB.BasicQuery ("insert into level" + level + "_score(" +
				"profile_id," +
					"bugtong" + level + "_id," +
						"score" + level + "_time," +
							"score" + level + "_status)" +
								"values(" +
									profile_check.user_id + ", " +
										bugtong_nxt + ", " +
											"'" + myTimer.ToString ("F0") + "', 'Active')");
			dB.CloseDB ();	
		}
		else {
			dB.CloseDB ();	
		}
	}

	void rand() {
		// Integer Random.Range excludes the upper bound, so the pick lies between 1 and bgtLast -
		// 1.
		bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);
		
		// Tries again recursively until the pick is neither the current id nor an id this profile
		// has a 'Deactive' row for.
		if (bugtong_nxt == bugtong_id) {
			rand ();
		}
		else {
			dbAccess dB = GetComponent<dbAccess> ();
			dB.OpenDB ("bugtong.db");
			ArrayList result;
			
			result = dB.SingleSelectWhereThree ("level" + level + "_score", "*", "profile_id", "=",
			                                    profile_check.user_id.ToString (), "score" + level + "_status", "=", "'Deactive'",
			                                    "bugtong" + level + "_id", "=", bugtong_nxt.ToString ());
			dB.CloseDB ();	
			
			if(result.Count > 0) {
				rand ();
			}
		}
	}

	void chkBgtNum() {
		dbAccess dB = GetComponent<dbAccess> ();
		dB.OpenDB ("bugtong.db");
		ArrayList result;
		
		result = dB.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=",
		                                  profile_check.user_id.ToString (), "score" + level + "_status", "=", "'Deactive'");		
		dB.CloseDB ();

		// Counts this profile's finished puzzles on the level; at 50 or more it loads FindTheDiff,
		// and sunod still runs afterward in the same call.
		if(result.Count >= 50) {
			Application.LoadLevel("FindTheDiff");
		}

		sunod();
	}
}
