/*
 * Runs level-4 riddle 22 with six answer slots. Start loads the riddle text, its answer, the
 * active profile's coins and the saved time left. Update counts down and joins the first letters
 * of the six slot materials into the guess. A match pays 5 points once, marks the row 'Deactive',
 * seeds the next riddle and plays the coin chain. A full wrong guess sends the player-placed
 * letters back to the choice row.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;

public class bgt4_22 : MonoBehaviour {
		
		public TextMesh txtBugtong1;
		public UnityEngine.Material empty_box;
		string bugtong1, word1, ans;
		public TextMesh txtCoins, txtSeconds, txtSec;
		public GameObject correct_bg;
		
		/// <summary>
		/// Static, so bgt4_22_hint_add and the other scene scripts share the same coin count,
		/// profile id and next-riddle id.
		/// </summary>
		public static string profile_id;
		public static int num_coin, bugtong_id, bugtong_nxt;
		public static int level;
		
		public AudioClip narrator, wrong, correct;
		
		/// <summary>
		/// Overwritten in Start by the time left saved in this riddle's score row.
		/// </summary>
		public static float myTimer = 200f;
		
		/// <summary>
		/// Blocks repeat sounds: it becomes false once the correct sound plays.
		/// </summary>
		public static bool audio_wrong = true;
		
		private bool timer_start = true;
		
		public GameObject[] ltr = new GameObject[6];
		
		public GameObject[] coins = new GameObject[5];
		
		public ParticleSystem[] conf = new ParticleSystem[3];
		
		public GameObject[] ltr_choices = new GameObject[8];
		
		/// <summary>
		/// Keeps the award, the database update and the coin chain to the first matching frame.
		/// </summary>
		private bool anim_start=true;
		
		void Start (){
		
		UnityEngine.Screen.SetResolution(480,800,true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 4;
		bugtong_id = 22;
		
			if (profile_check.narr_audio == true){
				AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
			}
			
			dbAccess db = GetComponent<dbAccess>();
			
			//Open up connection and read from the database
			db.OpenDB ("bugtong.db");
			// Row index 1 becomes the displayed riddle text, with "LINE" turned into a line break,
			// and index 2 the six-letter answer.
			ArrayList data1 = db.SingleSelectWhere ("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString ());
			bugtong1 = data1 [1].ToString ();
			txtBugtong1.text = bugtong1.Replace("LINE","\n");
			word1 = data1 [2].ToString ();
			
			// The 'Active' profile row gives the id at index 0 and the coins at index 3.
			data1 = db.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");
			num_coin = int.Parse(data1 [3].ToString ());
			profile_id = data1 [0].ToString ();
			
			// Index 3 holds the stored time left for this profile and riddle.
			data1 = db.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString ());
			myTimer = float.Parse(data1 [3].ToString ());
			
			db.CloseDB ();
			
		}
		
		void Update (){
			
			txtCoins.text = num_coin.ToString();

			// With no temporary "One shot audio" object present, the scene's own audio source is
			// set to volume 0.5.
			if (!GameObject.Find ("One shot audio")) {
				audio.volume = 0.5f;
			}
			
			if (timer_start == true){
			
				if (myTimer > 0f) {
					myTimer -= Time.deltaTime;
    				txtSeconds.text = myTimer.ToString("F0");
				}
				
				// Once the time runs out, "timesup" is requested and this riddle's stored time is
				// set to 200.
				if (myTimer <= 0f) {
					Application.LoadLevel("timesup");
					dbAccess db = GetComponent<dbAccess>();
				
					db.OpenDB ("bugtong.db");
					db.BasicQuery("update level" + level + "_score set score" + level + "_time = (200) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
					db.BasicQuery ("update player_profile set profile_remain_points = levelscore3 where profile_id = " + profile_id);
			
					db.CloseDB ();
				}
				
			}
			
			// A slot still holding "empty_box" contributes "e". Example: materials starting with
			// A, B, C, D, E and F give "ABCDEF".
			ans = (ltr[0].renderer.material.name).Substring(0,1) + (ltr[1].renderer.material.name).Substring(0,1) + (ltr[2].renderer.material.name).Substring(0,1) + (ltr[3].renderer.material.name).Substring(0,1) + (ltr[4].renderer.material.name).Substring(0,1) + (ltr[5].renderer.material.name).Substring(0,1);
	
			if (ans ==  word1){
				correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.832501E-07f, -6.589573E-07f, -0.5258341f), Time.time * 0.005f);
				timer_start = false;
				// The solve is written first and chkBgtNum runs after it; the first coin animation
				// starts one second later.
				if (anim_start == true){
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
			
			else if (audio_wrong == true && (ltr[0].renderer.material.name).Substring(0,9) != "empty_box" && (ltr[1].renderer.material.name).Substring(0,9) != "empty_box" && (ltr[2].renderer.material.name).Substring(0,9) != "empty_box" && (ltr[3].renderer.material.name).Substring(0,9) != "empty_box" && (ltr[4].renderer.material.name).Substring(0,9) != "empty_box" && (ltr[5].renderer.material.name).Substring(0,9) != "empty_box"){
				AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
				bgt4_22_ltr_click.counter = 0;
				// A choice is shown again when a slot whose collider is still on holds its first
				// letter; hint slots have their collider off and are left alone.
				for (int c= 0; c <= 7; c++){
					for (int s = 0; s <= ltr.Length - 1; s++) {
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[c].renderer.material.name.Substring(0,1)) {
							ltr_choices[c].renderer.enabled = true;
							ltr_choices[c].collider.enabled = true;
						}
					}
				}
				
				// Resets the six player-filled slots to empty_box.
				for (int c = 0; c <= 5; c++){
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
		/// Chained with Invoke at 0.5 s steps; each step removes the previous coin, and the 5 coins
		/// are added to the display in anim6.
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
			num_coin = num_coin + 5;
		}
		
		/// <summary>
		/// Stores the time left in whole seconds and the coin label text as remaining points.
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
		/// Inserts an 'Active' score row for the riddle picked by rand only when the profile has
		/// none for it.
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
		// The pick runs from 1 to bgtLast - 1 and recurses until it is neither riddle 22 nor
		// already 'Deactive'.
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
			ArrayList data1 = db.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");
			db.CloseDB ();
			
			// Fifty or more solved riddles request "ChooseOne", and sunod still runs afterwards.
			if(data1.Count >= 50){
			Application.LoadLevel("ChooseOne");
			}
			sunod();
		}
}
