using UnityEngine;
using System.Collections;
using System;
using System.Data;
using Mono.Data.SqliteClient;

/// <summary>
/// Scene controller for bugtong 18 of level 1. It loads the text, answer and Active profile, runs
/// the countdown, checks the eight slots against the answer and saves time and coins.
/// </summary>
public class bgt18 : MonoBehaviour {
		public TextMesh txtBugtong1;
		private string bugtong1;
		private string word1;
		private string ans;
		
		public Material empty_box;
		public TextMesh txtCoins;
		public TextMesh txtSeconds;
		public TextMesh txtSec;
		public GameObject correct_bg;
		private bool timer_start = true;
		private bool anim_start = true;
		
		public GameObject[] ltr = new GameObject[8];
		public GameObject[] coins = new GameObject[5];
		public ParticleSystem[] conf = new ParticleSystem[3];
		public GameObject[] ltr_choices = new GameObject[8];
		
		///*** GAME INFORMATION ***///
		public static string profile_id;
		public static int num_coin;
		public static int bugtong_id;
		public static int bugtong_nxt;
		public static int level;
		/// <summary>
		/// Seconds left. Start overwrites it with the saved time, and 350 is written back when time
		/// runs out.
		/// </summary>
		public static float myTimer = 350f;

		///*** AUDIO INFORMATION ***///
		public static bool audio_wrong = true;
		public AudioClip narrator;
		public AudioClip wrong;
		public AudioClip correct;
		
		void Start () {
			Screen.SetResolution(480, 800, true);
			txtCoins.renderer.material.color = Color.black;
			txtSeconds.renderer.material.color = Color.black;
			txtSec.renderer.material.color = Color.black;
			
			///*** These information should be declared first ***///
			level = 1;
			bugtong_id = 18;

			
			///*** play narrator ***///
			if(profile_check.narr_audio) {
				AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
			}
			
			dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				ArrayList arrayList1 = db.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
			
				// Index 1 of the bugtong row is the text, with LINE marking line breaks. Index 2
				// is the answer word.
				bugtong1 = arrayList1[1].ToString();
				txtBugtong1.text = bugtong1.Replace("LINE", "\n");
				word1 = arrayList1[2].ToString();
				
				arrayList1 = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
				// In the Active profile row, index 3 is the remaining coin count and index 0 its
				// id.
				num_coin = int.Parse(arrayList1[3].ToString());
				profile_id = arrayList1[0].ToString();

			///*** GET THE TIMER ***//
				arrayList1 = db.SingleSelectWhereTwo(
							 					"level" + bgt18.level + "_score",
												"*",
												"profile_id", "=", bgt18.profile_id,
												"bugtong" + bgt18.level + "_id", "=", bgt18.bugtong_id.ToString());
				// Index 3 of the score row is the saved time, so the countdown resumes where it
				// stopped. The row has to exist already, as made by sunod or a skip button.
				myTimer = float.Parse( arrayList1[3].ToString() );
				db.CloseDB();
		}
		
		void Update () {
		
			txtCoins.text = num_coin.ToString();
		
			audio.volume = 0.5f;
			if(!GameObject.Find("One shot audio")) {
				audio.volume = 0.5f;
			}
			
			if(timer_start) {
				if (myTimer > 0f) {
						myTimer -= Time.deltaTime;
						txtSeconds.text = myTimer.ToString("F0");
				}
				
				// LoadLevel takes effect after this frame, so the writes below still run: the time
				// is reset to 350 and the remaining coins to 0.
				if(myTimer <= 0f) {
					Application.LoadLevel("timesup");
					dbAccess db = GetComponent<dbAccess>();
						db.OpenDB("bugtong.db");
						db.BasicQuery("update level" + level + "_score set score" + level + "_time = (350) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
						db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = " + profile_id);
						db.CloseDB();
				}
			}

			// The answer is the first letter of each slot's material name. An empty slot adds "e"
			// from empty_box, so a row with gaps can still spell a word.
			ans = ltr[0].renderer.material.name.Substring(0,1) + 
				  ltr[1].renderer.material.name.Substring(0,1) + 
				  ltr[2].renderer.material.name.Substring(0,1) + 
				  ltr[3].renderer.material.name.Substring(0,1) + 
				  ltr[4].renderer.material.name.Substring(0,1) + 
				  ltr[5].renderer.material.name.Substring(0,1) + 
				  ltr[6].renderer.material.name.Substring(0,1) + 
				  ltr[7].renderer.material.name.Substring(0,1);
		
			if(ans == word1) {
				
				correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3 (-4.8325E-07f, -6.589573E-07f, -0.5258341f), Time.time * 0.005f);
				
				timer_start = false;
				
				// anim_start makes the reward run once. The database gets 5 points at once, while
				// num_coin rises only in anim6 after the coins animate.
				if(anim_start) {
					dbAccess db = GetComponent<dbAccess>();
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + string.Empty);
					// Marks this bugtong Deactive, which rand, chkBgtNum and the skip buttons
					// treat as finished.
					db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
					db.CloseDB();

					// chkBgtNum also calls sunod, so the next bugtong is picked and recorded even
					// when BatoPik is loaded.
					chkBgtNum();

					// Coins animate 0.5 s apart after a 1 s delay. Each step destroys the previous
					// coin, so coins must hold 5 objects.
					Invoke("anim1", 1f);
				}
				
				conf[0].enableEmission = true;
				conf[1].enableEmission = true;
				conf[2].enableEmission = true;
				// Clearing audio_wrong plays the correct sound once and keeps the wrong-answer
				// branch from running.
				if(audio_wrong) {
					audio.Stop();
					AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
					audio_wrong = false;
				}
				anim_start = false;
		}
		else if(audio_wrong) {
			
			// All eight slots are filled but do not spell word1: play the wrong sound and undo the
			// player's letters.
			if(	(ltr[0].renderer.material).name.Substring(0,9) != "empty_box"
				&& (ltr[1].renderer.material).name.Substring(0,9) != "empty_box"
				&& (ltr[2].renderer.material).name.Substring(0,9) != "empty_box"
				&& (ltr[3].renderer.material).name.Substring(0,9) != "empty_box"
				&& (ltr[4].renderer.material).name.Substring(0,9) != "empty_box"
				&& (ltr[5].renderer.material).name.Substring(0,9) != "empty_box"
				&& (ltr[6].renderer.material).name.Substring(0,9) != "empty_box"
				&& (ltr[7].renderer.material).name.Substring(0,9) != "empty_box"
			) {
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				// Hint letters have their colliders disabled, so only letters the player placed
				// are returned and cleared.
				bgt18_ltr_click.counter = 0;
				
				for(int i = 0; i <= 7; i++) {
					for(int s = 0; s <= ltr.Length - 1; s++) {
						// Matching is by first letter, so every choice with that letter is shown
						// again.
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					}
				}
				for(int i = 0; i <= 7; i++) {
					if(ltr[i].collider.enabled) {
						ltr[i].renderer.material = empty_box;
					}
				}
			}
			
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
		
		}
		void anim1() {
			coins[0].animation.Play();
			Invoke("anim2", 0.5f);
		}
		void anim2() {
			GameObject.Destroy(coins[0]);
			coins[1].animation.Play();
			Invoke("anim3", 0.5f);
		}
		void anim3() {
			GameObject.Destroy(coins[1]);
			coins[2].animation.Play();
			Invoke("anim4", 0.5f);
		}
		void anim4() {
			GameObject.Destroy(coins[2]);
			coins[3].animation.Play();
			Invoke("anim5", 0.5f);
		}
		void anim5() {
			GameObject.Destroy(coins[3]);
			coins[4].animation.Play();
			Invoke("anim6", 0.5f);
		}
		void anim6() {
			GameObject.Destroy(coins[4]);
			num_coin += 5;
		}
		
		/// <summary>
		/// Saves the time and the shown coin count so Start can resume from them. txtCoins mirrors
		/// num_coin each frame.
		/// </summary>
		void OnApplicationPause(){
		
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
			db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
			db.CloseDB();
		}
		
		///*** FOR THE TIMER LOSING INFORMATION ***///
		void OnApplicationQuit(){
		
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
			db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
			db.CloseDB();
		}
		
		/// <summary>
		/// Adds an Active score row for bugtong_nxt with the current time, unless one exists. Start
		/// in that scene reads its time from it.
		/// </summary>
		void sunod() {
			rand();
			
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList al = db.SingleSelectWhereTwo(
				 			"level" + level + "_score",
							"*",
							"profile_id", "=", profile_check.user_id.ToString(),
							"bugtong" + level + "_id", "=", bugtong_nxt.ToString());
			
			///*** FOR CHECKING THE RECORD EXISTS ***///
			
			if ( al.Count < 1 ) {
				db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
			}
			db.CloseDB();
		
		}
		
		///*** FOR THE RANDOM METHOD BTW THE LEVELS ***///
		void rand() {
			
			// Retries recursively until the pick is neither the current bugtong nor one already
			// Deactive.
			bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
			
			if(bugtong_nxt == bugtong_id) {
				rand();
			}else {
				dbAccess db = GetComponent<dbAccess>();
				
				///*** FOR CHECKING IF THE LEVEL 1 RECORD OF THE PLAYER EXISTS IN LEVEL1_SCORE TABLE ***///
				db.OpenDB("bugtong.db");
				ArrayList arrayList1 = db.SingleSelectWhereThree(
								  				"level" + level + "_score", 
												"*", "profile_id", 
												"=", profile_check.user_id.ToString(), 
												"score" + level + "_status", "=", "'Deactive'", 
												"bugtong" + level + "_id", "=", bugtong_nxt.ToString());
				db.CloseDB();
				
				if(arrayList1.Count > 0) {
					rand();
				}
			}
		}
		
		///*** To Check the number of bugtong, if it is equal or more than 50 level, it will go to the list of level ***///
		void chkBgtNum() {
		
			dbAccess db = GetComponent<dbAccess>();
			
			///*** To Check the number of bugtong, if it is equal or more than 50 level, it will go to the list of level ***///
			db.OpenDB("bugtong.db");
			ArrayList arrayList2 = db.SingleSelectWhereTwo("level" + level + "_score", "*",
															"profile_id",
															"=",
															profile_check.user_id.ToString(),
															"score" + level + "_status", "=", "'Deactive'");
			db.CloseDB();
			
			// 50 or more Deactive rows for this level send the player to BatoPik.
			if(arrayList2.Count >= 50) {
				Application.LoadLevel("BatoPik");
			}
			this.sunod();
		}
}
