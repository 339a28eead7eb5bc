/*
 * Runs one level-4 riddle scene. Start reads the riddle text, its answer, the active profile's
 * coins and the saved time left from bugtong.db. Update counts down, builds the guess from the
 * first letter of each slot's material name and compares it with the answer. A match awards 5
 * points once, marks the score row 'Deactive', picks and seeds the next riddle through chkBgtNum,
 * sunod and rand, and starts the coin animation chain. A full wrong guess sends the player's
 * letters back to the choice row.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;

public class bgt4_21 : MonoBehaviour {
		
		public TextMesh txtBugtong1;
		public UnityEngine.Material empty_box;
		string bugtong1, word1, ans;
		public TextMesh txtCoins, txtSeconds, txtSec;
		public GameObject correct_bg;
		
		/// <summary>
		/// Static, so the hint, skip and next-button scripts of this scene read and change these
		/// same values; num_coin is the coin count shown on screen and spent by hints.
		/// </summary>
		public static string profile_id;
		public static int num_coin, bugtong_id, bugtong_nxt;
		public static int level;
		
		public AudioClip narrator, wrong, correct;
		
		/// <summary>
		/// Start replaces this default with the time stored in this riddle's score row.
		/// </summary>
		public static float myTimer = 200f;
		
		/// <summary>
		/// Cleared after the correct sound plays; bgt4_21_ltr_retrieve and bgt4_21_susunod set it
		/// back to true.
		/// </summary>
		public static bool audio_wrong = true;
		
		private bool timer_start = true;
		
		public GameObject[] ltr = new GameObject[5];
		
		public GameObject[] coins = new GameObject[5];
		
		public ParticleSystem[] conf = new ParticleSystem[3];
		
		public GameObject[] ltr_choices = new GameObject[8];
		
		/// <summary>
		/// Ensures the database award and the coin animation run only on the first frame the answer
		/// matches.
		/// </summary>
		private bool anim_start=true;
		
		void Start (){
		
		UnityEngine.Screen.SetResolution(480,800,true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 4;
		bugtong_id = 21;
		
			if (profile_check.narr_audio == true){
				AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
			}
			
			dbAccess db = GetComponent<dbAccess>();
			
			//Open up connection and read from the database
			db.OpenDB ("bugtong.db");
			// Index 1 of the returned row is shown as the riddle, with each "LINE" turned into a
			// line break, and index 2 is the answer that Update compares against.
			ArrayList data1 = db.SingleSelectWhere ("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString ());
			bugtong1 = data1 [1].ToString ();
			txtBugtong1.text = bugtong1.Replace("LINE","\n");
			word1 = data1 [2].ToString ();
			
			// From the row whose profile_status is 'Active', index 0 is the profile id and index 3
			// the coin count.
			data1 = db.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");
			num_coin = int.Parse(data1 [3].ToString ());
			profile_id = data1 [0].ToString ();
			
			// Index 3 of this profile's score row for this riddle is the time left, so a resumed
			// riddle continues from the saved value.
			data1 = db.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString ());
			myTimer = float.Parse(data1 [3].ToString ());
			
			db.CloseDB ();
			
		}
		
		void Update (){
			
			txtCoins.text = num_coin.ToString();

			// PlayClipAtPoint creates a temporary object named "One shot audio"; while none
			// exists, the scene's own audio source is set to half volume.
			if (!GameObject.Find ("One shot audio")) {
				audio.volume = 0.5f;
			}
			
			if (timer_start == true){
			
				if (myTimer > 0f) {
					myTimer -= Time.deltaTime;
    				txtSeconds.text = myTimer.ToString("F0");
				}
				
				// On time-out the scene load is requested first, and the database writes then run
				// in the same call, storing 200 as this riddle's time.
				if (myTimer <= 0f) {
					Application.LoadLevel("timesup");
					dbAccess db = GetComponent<dbAccess>();
				
					db.OpenDB ("bugtong.db");
					db.BasicQuery("update level" + level + "_score set score" + level + "_time = (200) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
					db.BasicQuery ("update player_profile set profile_remain_points = levelscore3 where profile_id = " + profile_id);
			
					db.CloseDB ();
				}
				
			}
			
			// An empty slot adds "e" from "empty_box". Example: slots whose material names start
			// with A, B, C, D and E give "ABCDE", which must equal word1 exactly.
			ans = (ltr[0].renderer.material.name).Substring(0,1) + (ltr[1].renderer.material.name).Substring(0,1) + (ltr[2].renderer.material.name).Substring(0,1) + (ltr[3].renderer.material.name).Substring(0,1) + (ltr[4].renderer.material.name).Substring(0,1);
	
			if (ans ==  word1){
				// The interpolation factor grows with Time.time, so the background closes in on
				// its target position faster as play time increases.
				correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.832501E-07f, -6.589573E-07f, -0.5258341f), Time.time * 0.005f);
				timer_start = false;
				if (anim_start == true){
					// Adds 5 to both total and remaining points and saves the time left with
					// status 'Deactive'; chkBgtNum runs after this write, so the solved riddle is
					// counted.
					dbAccess db = GetComponent<dbAccess>();
					
								db.OpenDB ("bugtong.db");
								db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
								db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
						
								db.CloseDB ();
					chkBgtNum ();
					Invoke("anim1", 1f);
				}
				conf[0].enableEmission = true;
				conf[1].enableEmission = true;
				conf[2].enableEmission = true;
				if (audio_wrong == true){
					audio.Stop();
					AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);
					audio_wrong = false;
				}
				anim_start = false;
			}
			
			else if (audio_wrong == true && (ltr[0].renderer.material.name).Substring(0,9) != "empty_box" && (ltr[1].renderer.material.name).Substring(0,9) != "empty_box" && (ltr[2].renderer.material.name).Substring(0,9) != "empty_box" && (ltr[3].renderer.material.name).Substring(0,9) != "empty_box" && (ltr[4].renderer.material.name).Substring(0,9) != "empty_box"){
				// Reached only when all five slots are filled with a wrong word; Substring(0,9)
				// needs every slot material name to be at least nine characters long.
				AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
				bgt4_21_ltr_click.counter = 0;
				// Re-shows each of the eight choices whose first letter matches a slot that still
				// has its collider on; slots filled by a hint have their collider off, so their
				// choices stay hidden.
				for (int c= 0; c <= 7; c++){
					for (int s = 0; s <= ltr.Length - 1; s++) {
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[c].renderer.material.name.Substring(0,1)) {
							ltr_choices[c].renderer.enabled = true;
							ltr_choices[c].collider.enabled = true;
						}
					}
				}
				
				// Clears only the player-filled slots, so hint letters stay, and on the next frame
				// the row is no longer full.
				for (int c = 0; c <= 4; c++){
					if (ltr[c].collider.enabled == true){
						ltr[c].renderer.material = empty_box;
					}
				}
			}
			
			if (Input.GetKeyDown(KeyCode.Escape))
    		{
				Application.LoadLevel("main");
    		}
		}
		
		/// <summary>
		/// Each step destroys the previous coin, plays the next one and schedules the following
		/// step 0.5 s later, so anim6 runs about 3.5 s after the answer.
		/// </summary>
		void anim1(){
			coins[0].animation.Play();
			Invoke("anim2", 0.5f);
		}
		
		void anim2(){
			Destroy(coins[0]);
			coins[1].animation.Play();
			Invoke("anim3", 0.5f);
		}
		
		void anim3(){
			Destroy(coins[1]);
			coins[2].animation.Play();
			Invoke("anim4", 0.5f);
		}
		
		void anim4(){
			Destroy(coins[2]);
			coins[3].animation.Play();
			Invoke("anim5", 0.5f);
		}
		
		void anim5(){
			Destroy(coins[3]);
			coins[4].animation.Play();
			Invoke("anim6", 0.5f);
		}
		
		void anim6(){
			Destroy(coins[4]);
			// The displayed count gains the 5 coins only after the last coin; the database already
			// received them in Update.
			num_coin = num_coin + 5;
		}
		
		/// <summary>
		/// Saves the time left in whole seconds, and the coin label text as remaining points, for
		/// this profile and riddle.
		/// </summary>
		void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString("F0") +"' where (profile_id = "+ profile_id +") and (bugtong"+level+"_id = "+ bugtong_id + ")");
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB ();
		}
		
		void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString("F0") +"' where (profile_id = "+ profile_id +") and (bugtong"+level+"_id = "+ bugtong_id + ")");
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB ();
		}
		
		/// <summary>
		/// Picks the next riddle with rand, then inserts an 'Active' score row carrying the current
		/// time left, but only if the profile has no row for that riddle yet.
		/// </summary>
		void sunod(){
		rand ();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
			ArrayList data1 = db.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
			if (data1.Count < 1){
				db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
				
				db.CloseDB ();
			}
			
			else{
			
			db.CloseDB ();
			
			}
		}
		
		void rand(){
		// The int overload of Random.Range excludes its upper bound, so the pick runs from 1 to
		// bgtLast - 1; a pick equal to this riddle or one with a 'Deactive' row triggers a
		// recursive retry.
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		if (bugtong_nxt == bugtong_id){
		rand();
		}
		
		else{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
			ArrayList data1 = db.SingleSelectWhereThree ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'", "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
			db.CloseDB ();
			
			if (data1.Count > 0){
				rand();
			}
		}
		}
		
		void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
			// Counts this profile's 'Deactive' rows for the level; at 50 or more the "ChooseOne"
			// scene is requested, and sunod still runs afterwards.
			ArrayList data1 = db.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");
			db.CloseDB ();
			
			if(data1.Count >= 50){
			Application.LoadLevel("ChooseOne");
			}
			sunod();
		}
}
