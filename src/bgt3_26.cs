/*
 * Start reads the riddle row, the Active profile and the saved time from bugtong.db, and fills the
 * statics that this riddle's hint, skip, tile and next-button scripts read. Each frame, Update
 * counts the timer down, builds the guess from the box materials and reacts to it. The first
 * matching frame pays 5 points and marks the riddle Deactive. It then chooses the next riddle
 * through chkBgtNum, sunod and rand, and starts the anim1 to anim6 coin chain. A full but wrong
 * guess sends the player's letters back to their tiles. Pause and quit save the time and the
 * coins.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Scene controller for level 3 riddle 26: loads text and answer, runs the countdown, checks the
/// six answer boxes each frame and records the result.
/// </summary>
public class bgt3_26 : MonoBehaviour {

	public TextMesh txtBugtong1;
	public GameObject[] ltr = new GameObject[6];
	public Material empty_box;
	public static float myTimer = 250;
	bool timer_start = true;

	string bugtong1;
	string word1;

	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject correct_bg;
	bool anim_start = true;

	public static string profile_id;
	public static int num_coin;

	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Static, so it survives scene loads. While it is true, one correct or wrong clip may play.
	/// The correct branch clears it. Returning a tile from a box, or pressing the next button, sets
	/// it again.
	/// </summary>
	public static bool audio_wrong = true;

	public GameObject[] ltr_choices = new GameObject[8];

	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;

	// Use this for initialization
	void Start () {
		Screen.SetResolution (480, 800, true);
		level = 3;
		bugtong_id = 26;
		if (profile_check.narr_audio){
				AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		dbAccess db = (dbAccess) GetComponent (typeof (dbAccess));
		db.OpenDB ("bugtong.db");
		// In the riddle row, item 1 is the text, with LINE marking each line break. Item 2 is the
		// answer word that Update compares against.
		ArrayList rowCount1 = db.SingleSelectWhere("level"+level+"_bugtong","*", "bugtong"+level+"_id", "=",bugtong_id.ToString());
		bugtong1 = rowCount1[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = rowCount1[2].ToString();
		

		ArrayList rowCount2 = db.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");
		
		num_coin = int.Parse(rowCount2[3].ToString());
		profile_id = rowCount2[0].ToString();


		ArrayList rowCount3 = db.SingleSelectWhereTwo ("level"+level+"_score","*", "profile_id", "=",profile_id, "bugtong"+level+"_id", "=",bugtong_id.ToString());
		// Item 3 of this profile's score row for the riddle holds the saved remaining seconds, and
		// it replaces the 250 default. The row is expected to exist; sunod and the skip script
		// insert such rows for the riddle they move to.
		myTimer = float.Parse(rowCount3[3].ToString());
		db.CloseDB ();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		// PlayClipAtPoint creates a temporary object named One shot audio. The scene's own source
		// is therefore set to half volume whenever no such clip is alive.
		if(!GameObject.Find("One shot audio"))
			audio.volume = 0.5f;

		if (timer_start){
				// A frame can step past zero. For example, 0.3 s left with a 0.5 s frame gives
				// -0.2, and the test below then ends the riddle in that same frame.
				if (myTimer > 0) {
						myTimer -= Time.deltaTime;
						txtSeconds.text = myTimer.ToString ("F0");
				}
		if (myTimer <= 0) {
						// The queries after this call still run. They put the riddle's saved time
						// back to 250, so Start reads a full clock next time, and they set the
						// remaining points from levelscore2.
						Application.LoadLevel ("timesup");
						dbAccess db = (dbAccess) GetComponent (typeof (dbAccess));
						db.OpenDB ("bugtong.db");
						db.BasicQuery ("update level"+level+"_score set score"+level+"_time = (250) " +
				           "where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
						db.BasicQuery ("update player_profile set profile_remain_points = levelscore2 where profile_id = "+profile_id);
						db.CloseDB ();
				}
	}

		// The guess is the first character of each box's material name, in box order. An empty box
		// contributes the e of empty_box.
		ans = ltr[0].renderer.material.name.Substring (0,1) + ltr[1].renderer.material.name.Substring (0,1)+ltr[2].renderer.material.name.Substring (0,1)+ltr[3].renderer.material.name.Substring (0,1) + ltr[4].renderer.material.name.Substring (0,1) + ltr[5].renderer.material.name.Substring (0,1);
		if (ans == word1) { //algorithm sa word pagkatapos pagkakabit
			// The Lerp fraction is Time.time times 0.005, capped at 1. At 20 seconds since launch
			// it is 0.1, so each frame covers a tenth of the remaining distance.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// The writes, the next-riddle pick and the coin chain happen on the first matching
			// frame only. The rest of this branch runs every frame.
			if (anim_start){
				dbAccess db = (dbAccess)GetComponent (typeof (dbAccess));
				db.OpenDB("bugtong.db");
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery ("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString ("F0")+"," +"score"+level+"_status = 'Deactive' " + 
				               "where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
				db.CloseDB ();
				chkBgtNum();
				Invoke ("anim1",1);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			if (audio_wrong){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if (audio_wrong && ltr[0].renderer.material.name.Substring (0,9) != "empty_box" && ltr[1].renderer.material.name.Substring (0,9) != "empty_box" &&
				 ltr[2].renderer.material.name.Substring (0,9) != "empty_box" && ltr[3].renderer.material.name.Substring (0,9) != "empty_box" && 
				 ltr[4].renderer.material.name.Substring (0,9) != "empty_box" && ltr[5].renderer.material.name.Substring (0,9) != "empty_box"){
			// This is reached only when all six boxes are filled and the guess is wrong. The reset
			// below puts empty_box back in each box whose collider is enabled, so the next frame
			// fails this test and the clip plays once per wrong fill.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			// Resets this riddle's letter counter.
			bgt3_26_ltr_click.counter = 0;
			// For each of the 8 choice tiles, any box still holding a player letter with the same
			// first character shows that tile again. Two tiles that share a letter both come back.
			for (int a = 0; a <= 7; a++){
				for (int s = 0; s <= ltr.Length - 1; s++) {
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[a].renderer.material.name.Substring(0,1)) {
						ltr_choices[a].renderer.enabled = true;
						ltr_choices[a].collider.enabled = true;
					}
				}
			}
				
			// A box with a disabled collider holds a bought hint and keeps its letter.
			for (int a = 0; a <= 5; a++){
				if (ltr[a].collider.enabled){
					ltr[a].renderer.material = empty_box;
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel ("main");
		}
	}

	/// <summary>
	/// anim1 runs 1 s after the answer. Each later step follows 0.5 s after the one before, so
	/// anim6 runs at 3.5 s.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();
		Invoke ("anim2",0.5f);
	}
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke ("anim3",0.5f);
	}
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke ("anim4",0.5f);
	}
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke ("anim5",0.5f);
	}
	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke ("anim6",0.5f);
	}
	void anim6(){
		Destroy(coins[4]);
		// The 5 points were already written to the database. The in-memory count, and with it the
		// display, catches up here.
		num_coin = num_coin+5;
	}

	void OnApplicationPause (){
		dbAccess db = (dbAccess)GetComponent (typeof (dbAccess));
		db.OpenDB("bugtong.db");
		db.BasicQuery ("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' " + 
		               "where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		db.BasicQuery ("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		db.CloseDB ();
	}

	void OnApplicationQuit(){
		dbAccess db = (dbAccess)GetComponent (typeof (dbAccess));
		db.OpenDB("bugtong.db");
		db.BasicQuery ("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' " + 
		               "where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		db.BasicQuery ("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		db.CloseDB ();
	}


	void sunod(){
		rand ();
		dbAccess db = (dbAccess) GetComponent (typeof (dbAccess));
		db.OpenDB ("bugtong.db");
		ArrayList scoreCount = db.SingleSelectWhereTwo ("level"+level+"_score","*", 
			                                            "profile_id", "=", profile_check.user_id.ToString(), 
			                                            "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
	
		if (scoreCount.Count < 1){
			db.BasicQuery ("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)" + 
		           "values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");	
			db.CloseDB ();
		}
		else{
			db.CloseDB ();
		}
	}

	void rand(){
		// The int overload excludes its upper bound, so with bgtLast 30 the pick is 1 to 29. A
		// pick equal to this riddle, or one this user already marked Deactive, is drawn again by
		// recursion.
		bugtong_nxt = Random.Range (1,btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id){
			rand();
		}
		else{
			dbAccess db = (dbAccess) GetComponent (typeof (dbAccess));
			db.OpenDB ("bugtong.db");
			ArrayList scoreCount = db.SingleSelectWhereThree ("level"+level+"_score","*", 
			                                                  "profile_id", "=", profile_check.user_id.ToString(), 
			                                                  "score"+level+"_status","=","'Deactive'",
			                                                  "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			db.CloseDB ();

			if (scoreCount.Count > 0){
				rand();
			}
		}
	}
	
	/// <summary>
	/// Counts this user's Deactive rows for the level. At 50 or more it requests the ClickTimes
	/// scene, and sunod runs in either case.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = (dbAccess) GetComponent (typeof (dbAccess));
		db.OpenDB ("bugtong.db");
		ArrayList scoreCount = db.SingleSelectWhereTwo ("level"+level+"_score","*", 
		                                                "profile_id", "=", profile_check.user_id.ToString(), 
		                                                "score"+level+"_status","=","'Deactive'");
		
		db.CloseDB ();
		if (scoreCount.Count >= 50){
			Application.LoadLevel ("ClickTimes");
		}

		sunod ();
	}
}
