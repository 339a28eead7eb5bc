/*
 * Runs one timed letter puzzle. Start reads riddle 10 of level 3, its answer, the active profile's
 * coins and its saved time from bugtong.db. Update counts the time down, joins the nine slot
 * materials into a word each frame and reacts once all slots are filled. A correct word awards 5
 * points once, marks the score row 'Deactive', picks and registers the next riddle through
 * chkBgtNum, sunod and rand, then runs the anim1 to anim6 coin chain.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;
using System;

public class bgt3_10 : MonoBehaviour {
	bool timer_start = true;
	/// <summary>
	/// Guards the one-time award, database writes and coin animation, and goes false after the
	/// first frame that sees the right word.
	/// </summary>
	bool anim_start = true;
	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1;
	string word1;
	string ans;

	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;

	public GameObject[] ltr = new GameObject[9];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[10];

	/// <summary>
	/// Static so the hint, letter, retrieve, skip and next-riddle scripts can read or change them
	/// directly; they also keep their values across a scene load.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	public static float myTimer = 250;
	public static bool audio_wrong = true;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;

	void Start() {
		Screen.SetResolution(480,800,true);

		level = 3;
		bugtong_id = 10;
		
		if (profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);	
		}
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList arrList = db.SingleSelectWhere ("level"+level+"_bugtong","*","bugtong"+level+"_id", "=", bugtong_id+"");
		bugtong1 =  arrList[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 =  arrList[2].ToString();
		
		arrList = db.SingleSelectWhere("player_profile","*","profile_status", "=", "'Active'");
		num_coin = int.Parse(arrList[3].ToString());
		profile_id = arrList[0].ToString();
		
		// Expects a score row for this profile and riddle to exist already, because column 3
		// supplies the saved seconds; sunod and bgt3_10_skip insert such a row for the riddle they
		// pick.
		arrList = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(arrList[3].ToString());
		
		db.CloseDB();
    }
	
	void Update() {
		txtCoins.text = num_coin.ToString();
		if (!GameObject.Find("One shot audio")) {
			audio.volume = 0.5f;
		}
		
		if (timer_start){
			if (myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString ("F0");
			}
			// When time runs out, loads the timesup scene and writes 250 seconds back into the
			// score row, so a later Start of this riddle reads a full timer again.
			if (myTimer <= 0){
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (250) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		
		// The ninth slot adds two characters, so a match needs that material name's second
		// character to be 1; with a nine-letter word1 the result has ten characters and is
		// compared with word1 plus 1.
		ans = ltr[0].renderer.material.name.Substring(0,1) 
				+ ltr[1].renderer.material.name.Substring(0,1) 
				+ ltr[2].renderer.material.name.Substring(0,1) 
				+ ltr[3].renderer.material.name.Substring(0,1) 
				+ ltr[4].renderer.material.name.Substring(0,1) 
				+ ltr[5].renderer.material.name.Substring(0,1) 
				+ ltr[6].renderer.material.name.Substring(0,1)
				+ ltr[7].renderer.material.name.Substring(0,1)
				+ ltr[8].renderer.material.name.Substring(0,2);
		if (ans == word1 + "1"){
			// The Lerp factor is Time.time times 0.005, so the panel moves faster the longer the
			// game has run, and it lands on the target once Time.time reaches 200 seconds and the
			// factor hits 1.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.000000482325f, -0.0000006589573f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			if (anim_start){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				// The database gets the 5 points here; anim6 adds the same 5 to the in-memory
				// count when the coin chain ends.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				chkBgtNum();
				Invoke("anim1", 1);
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
		}else if (audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" 
								&& ltr[1].renderer.material.name.Substring(0,9) != "empty_box" 
								&& ltr[2].renderer.material.name.Substring(0,9) != "empty_box" 
								&& ltr[3].renderer.material.name.Substring(0,9) != "empty_box" 
								&& ltr[4].renderer.material.name.Substring(0,9) != "empty_box" 
								&& ltr[5].renderer.material.name.Substring(0,9) != "empty_box" 
								&& ltr[6].renderer.material.name.Substring(0,9) != "empty_box" 
								&& ltr[7].renderer.material.name.Substring(0,9) != "empty_box" 
								&& ltr[8].renderer.material.name.Substring(0,9) != "empty_box" 
				){
			// Reached only when all nine slots are filled, the word is wrong and audio_wrong is
			// still true. It resets the click counter, shows again the choices whose letter sits
			// in a slot that is still unlocked, then empties only those slots, so hint-placed
			// slots with a disabled collider stay filled.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt3_10_ltr_click.counter = 0;
			// Brings back the offered letters that were placed.
			for(int i = 0; i <= 9; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					// Matching uses the first letter only, so two choices whose materials start
					// with the same letter are both shown again if either letter sits in an
					// unlocked slot.
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			for(int i = 0; i <= 8; i++){
				if (ltr[i].collider.enabled){
					ltr[i].renderer.material = empty_box;
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.LoadLevel("main");
        }
	}
	
	/// <summary>
	/// anim1 to anim5 each play one coin at half-second steps and destroy the coin before it; anim6
	/// removes the last coin and adds the 5 coins to the shown count.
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
		num_coin += 5;
	}
	
	/// <summary>
	/// Saves the remaining seconds and the coin count as last shown in txtCoins, so the next Start
	/// resumes from them.
	/// </summary>
	void OnApplicationPause() {
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	void OnApplicationQuit() {
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}

	/// <summary>
	/// Picks the next riddle with rand, then inserts an Active score row holding the current
	/// remaining time, unless a row for that riddle already exists.
	/// </summary>
	void sunod () {
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList arrList = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		if (arrList.Count < 1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		}else{
			db.CloseDB();
		}
	}
	void rand () {
		// Random.Range with ints excludes the upper bound, so a bgtLast of 51 yields ids from 1 to
		// 50. The method calls itself again when the pick is the current riddle or one this user
		// already has as Deactive.
		bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id) {
			rand();
		}else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList arrList = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			db.CloseDB();
			if (arrList.Count > 0){
				rand();
			}
		}
	}
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList arrList = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id", "=", profile_check.user_id.ToString(),"score"+level+"_status", "=", "'Deactive'");
		db.CloseDB();
		// At 50 or more Deactive rows for this user on the level, loads the ClickTimes scene;
		// sunod still runs afterwards.
		if (arrList.Count >= 50) {
			Application.LoadLevel("ClickTimes");
		}
		sunod();
	}
}
