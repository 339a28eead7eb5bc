/*
 * Runs the same flow as the id 24 screen, but for id 25 with eight answer boxes. Start reads the
 * text, answer word, coins and saved seconds. Update counts down, joins the first characters of
 * all eight box materials and compares the result with the stored word. The bgt2_25 helper scripts
 * read and change this class's static fields. Solving saves the reward and 'Deactive' status,
 * registers a random next puzzle and plays five coin animations; a timeout loads timesup.
 */
using UnityEngine;
using System.Collections;

public class bgt2_25 : MonoBehaviour {
	
	public TextMesh txtBugtong1;

	/// <summary>
	/// Restored into clickable boxes after a wrong full answer; the emptiness tests compare the
	/// first nine characters of a box's material name with "empty_box".
	/// </summary>
	public Material empty_box;

	string bugtong1;
	string word1;
	/// <summary>
	/// Holds eight characters, one per box; an empty box contributes "e".
	/// </summary>
	string ans;
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	public GameObject correct_bg;
	
	public static string profile_id;
	/// <summary>
	/// These fields are static so the bgt2_25 hint, letter and button scripts can use them
	/// directly, and they survive scene loads.
	/// </summary>
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	
	public static int level;
	
	public AudioClip narrator;
	public AudioClip wrong, correct;
	
	bool timer_start = true;
	public static float myTimer = 300;
	/// <summary>
	/// While this is true, the success sound can play once and a completely filled wrong answer is
	/// handled; after a correct answer it stays false until something resets it.
	/// </summary>
	public static bool audio_wrong = true;
	
	/// <summary>
	/// Lets the reward queries, next-puzzle pick and coin chain run only on the first matching
	/// frame.
	/// </summary>
	bool anim_start = true;
	
	/// <summary>
	/// All eight boxes must hold a non-empty material before a wrong answer is handled.
	/// </summary>
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	// Use this for initialization
	void Start () {		
		Screen.SetResolution (480, 800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		//INDICATE LEVEL AND BUGTONG NUM HERE
		level = 2;
		bugtong_id = 25;
		
		if(profile_check.narr_audio == true) {
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess dB = GetComponent<dbAccess> ();
		dB.OpenDB("bugtong.db");
		ArrayList result;
		
		// Column 1 is the text shown, with "LINE" turned into line breaks; column 2 is the answer
		// word.
		result = dB.SingleSelectWhere
			("level" + level + "_bugtong","*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
		bugtong1 = result[1].ToString();
		txtBugtong1.text = bugtong1.Replace ("LINE","\n");		
		word1 = result[2].ToString();
		
		// The coins (column 3) and profile id (column 0) come from the profile marked 'Active'.
		result = dB.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(result[3].ToString());
		profile_id = result[0].ToString ();
		
		// Column 3 is the saved seconds left, so returning to this puzzle continues its countdown.
		result = dB.SingleSelectWhereTwo ("level" + level + "_score","*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(result[3].ToString());
		
		dB.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {		
		txtCoins.text = num_coin.ToString ();
		
		// Half volume is applied only when no temporary "One shot audio" object from
		// PlayClipAtPoint exists.
		if(GameObject.Find("One shot audio")) {
			//do nothing lang
		}
		else {
			audio.volume = 0.5f;
		}
		
		if(timer_start == true) {
			if(myTimer > 0) {
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString ("F0");
			}
			// Time out writes 300 as the saved time and resets remaining points from levelscore1.
			if(myTimer <= 0) {
				Application.LoadLevel("timesup");
				//update sa db na time out na
				dbAccess dB = GetComponent<dbAccess> ();
				dB.OpenDB("bugtong.db");
				dB.BasicQuery ("update level" + level + "_score set score" + level + "_time = (300) " +
					"where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				dB.BasicQuery ("update player_profile set profile_remain_points = levelscore1 where profile_id = "
					+ profile_id);
				dB.CloseDB();
			}
		}		
		
		// For example, eight boxes starting with B, U, N, D, O, K, A and N give "BUNDOKAN"; any
		// empty box adds "e" and prevents a match unless word1 has an "e" there.
		ans = ltr[0].renderer.material.name.Substring(0,1)+
			ltr[1].renderer.material.name.Substring(0,1)+
				ltr[2].renderer.material.name.Substring(0,1)+
				ltr[3].renderer.material.name.Substring(0,1)+
				ltr[4].renderer.material.name.Substring(0,1)+
				ltr[5].renderer.material.name.Substring(0,1)+
				ltr[6].renderer.material.name.Substring(0,1)+
				ltr[7].renderer.material.name.Substring(0,1);

		if (ans == word1) {
			//eto yung door na magbubukas tapos may coins na lalabas
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position,new Vector3(-0.00000048325f,-6.589573E-07f,-0.5258341f),Time.time*0.005f);
			timer_start = false;
			
			if(anim_start == true) {
				//update sa db yung na answer niya to equate sa 5 coins
				dbAccess dB = GetComponent<dbAccess> ();
				dB.OpenDB("bugtong.db");
				// The database gains 5 points now, while num_coin in memory gains them only in
				// anim6.
				dB.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), " +
					"profile_remain_points = (profile_remain_points + 5) " +
						"where profile_id = " + profile_id + "");
				// Saves the frozen seconds rounded, with 64.5 giving 64 or 65 as "F0" rounds, and
				// marks id 25 'Deactive' so later random picks skip it.
				dB.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString ("F0") + ", " +
					"score" + level + "_status = 'Deactive' " +
						"where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				dB.CloseDB(); 
				
				//okay tapos tawag na susunod na bugtong
				chkBgtNum();
				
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
				// Keeps the success clip from starting again on each following frame.
				audio_wrong = false;
			}
			
			anim_start = false;
		}
		else {
			if(audio_wrong == true) {
				if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
				   ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
				   ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
				   ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
				   ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
				   ltr[5].renderer.material.name.Substring(0,9) != "empty_box" &&
				   ltr[6].renderer.material.name.Substring(0,9) != "empty_box" &&
				   ltr[7].renderer.material.name.Substring(0,9) != "empty_box") {
					AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);	
					// Resets the bgt2_25 letter-click count after a wrong full answer.
					bgt2_25_ltr_click.counter = 0;
					
					// A choice reappears when its first character matches the first character of
					// any box that still has its collider on; boxes with the collider off, such as
					// hint boxes, are ignored.
					for(int x=0;x<=7;x++) {
						for(int s = 0; s <= ltr.Length - 1; s++) {
							if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
								ltr_choices[x].renderer.enabled=true;
								ltr_choices[x].collider.enabled=true;
							}
						}
					}
					
					// Empties only boxes with colliders on, so letters placed by the hint button
					// survive the reset.
					for(int ctr=0;ctr<=7;ctr++) {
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
	
	/// <summary>
	/// Chain starts one second after solving: coins 0 to 4 play at half-second steps, each step
	/// destroying the coin before it.
	/// </summary>
	void anim1() {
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
		
		// Adds the 5 points to the displayed count 3.5 seconds after solving.
		num_coin += 5;
	}
	
	void OnApplicationPause() {
		//mechanics pag lumalabas din dapat may bagong entry dapat sa controller
		dbAccess dB = GetComponent<dbAccess> ();
		dB.OpenDB ("bugtong.db");
		
		//i-update yung time ng bugtong na yun
		dB.BasicQuery ("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString ("F0") + "' " +
		               "where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		
		// Saves the coin count as currently displayed, not a fresh database value.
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
		
		// Inserts a row for the picked id only if this profile has none; its time starts at the
		// seconds left now, so 40.2 gives '40'.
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
		// Picks from 1 up to bgtLast - 1, because the integer overload excludes its maximum.
		bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);
		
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
			
			// A pick that this profile has already finished (a 'Deactive' row) triggers another
			// recursive pick, as does a pick equal to 25.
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
		
		// Loads FindTheDiff once 50 puzzles on this level are 'Deactive' for the profile; sunod
		// still runs afterward.
		if(result.Count >= 50) {
			Application.LoadLevel("FindTheDiff");
		}
		
		sunod();
	}
}
