/*
 * Runs one riddle puzzle scene. Start loads the riddle text, its answer word, the active player's
 * coins and the saved remaining time from an SQLite database through a dbAccess component. Each
 * frame, Update counts the timer down, builds the player's answer from the eight slot materials
 * and compares it with the stored word. A match saves the reward and time, marks the riddle
 * Deactive, picks and records the next riddle, then chains coin animations through Invoke. The
 * static fields are shared with the click, hint, skip and next-button scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt4_24 : MonoBehaviour {
	
	public TextMesh txtBugtong1;
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public Material empty_box;
	public GameObject[] ltr_choices = new GameObject[8];
	
	/// <summary>
	/// timer_start freezes the countdown once the riddle is solved. anim_start makes the database
	/// writes and the coin animation run only on the first solved frame.
	/// </summary>
	private bool timer_start = true, anim_start = true;
	private string bugtong1, word1, ans;
	public TextMesh txtCoins, txtSeconds, txtSec;
	/// <summary>
	/// This is static so the skip script can carry the remaining time over. Start overwrites it
	/// from the saved score row, and pause and quit write it back.
	/// </summary>
	public static float myTimer = 200;
	public GameObject correct_bg;
	public static string profile_id;
	public static int num_coin, bugtong_id, bugtong_nxt, level;
	/// <summary>
	/// Gates both the correct sound and the wrong-answer reset. The correct branch clears it, and
	/// the slot-retrieve and next-button scripts set it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	public AudioClip narrator, wrong, correct;

	void Start () {
		Screen.SetResolution(480,800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 4;
		bugtong_id = 24;
		
		if (profile_check.narr_audio) {
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		// From the returned row, field 1 is used as the riddle text, with each "LINE" marker
		// turned into a line break. Field 2 is the answer word.
		ArrayList ebugtong = db.SingleSelectWhere("level"+ level +"_bugtong","*","bugtong"+ level +"_id","=", bugtong_id.ToString());
		bugtong1 = ebugtong[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");

		word1 = ebugtong [2].ToString ();
		// This is the row whose profile_status is 'Active'. Field 0 is taken as the profile id and
		// field 3 as the coin count.
		ArrayList users = db.SingleSelectWhere ("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse (users[3].ToString());
		profile_id = users[0].ToString ();

		// Field 3 of this player's score row for the riddle is the saved time, so a resumed riddle
		// continues its earlier countdown. The row must already exist; sunod and the skip script
		// insert it for the next riddle.
		ArrayList isavail = db.SingleSelectWhereTwo("level" + level +"_score","*","profile_id","=", profile_id,"bugtong"+ level +"_id","=", bugtong_id.ToString());
		myTimer = float.Parse (isavail [3].ToString ());
		db.CloseDB ();
	}


	void Update () {
		txtCoins.text = num_coin.ToString ();
		// PlayClipAtPoint creates a temporary object named "One shot audio". While none exists,
		// the background volume is set to half.
		if (!GameObject.Find("One shot audio")) {
			audio.volume = .5f;
		}

		if (timer_start) {
			if (myTimer > 0) {
				myTimer -= Time.deltaTime;
				// "F0" rounds to whole seconds, so 153.6 shows as "154".
				txtSeconds.text = myTimer.ToString ("F0");
			}
			// When time runs out, the saved time for this riddle goes back to 200 before the
			// times-up scene.
			if (myTimer <= 0) {
				Application.LoadLevel("timesup");
				dbAccess dba = GetComponent<dbAccess>();
				dba.OpenDB("bugtong.db");
				dba.BasicQuery("update level" + level +"_score set score" + level +"_time = (200) where (profile_id = "+ profile_id +") and (bugtong"+ level +"_id = "+ bugtong_id +")");
				dba.BasicQuery ("update player_profile set profile_remain_points = levelscore3 where profile_id = " + profile_id);
				dba.CloseDB();
			}
		}

		// Takes the first character of each slot's material name, in slot order. For example,
		// materials starting a through h give "abcdefgh". An empty slot adds "e" from "empty_box".
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1) + ltr[6].renderer.material.name.Substring(0,1) + ltr[7].renderer.material.name.Substring(0,1);

		if (ans == word1) {
			// The Lerp factor is Time.time times 0.005, so it grows over time. At 100 s it is 0.5
			// per frame, and from 200 s on the panel jumps straight to the target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-.5258341f), Time.time * .005f);
			timer_start = false;

			// On the first solved frame only: add 5 to total and remaining points, save the
			// rounded time, mark the riddle Deactive, choose the next riddle, and start the coin
			// chain after 1 s.
			if (anim_start) {
				dbAccess dba = GetComponent<dbAccess>();
				dba.OpenDB("bugtong.db");
				dba.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+ profile_id +"");
				dba.BasicQuery ("update level"+ level +"_score set score"+ level +"_time = " + myTimer.ToString ("F0") +", score" + level + "_status = 'Deactive' where (profile_id = "+ profile_id +") and (bugtong"+ level +"_id = "+ bugtong_id +")");
				dba.CloseDB();
				chkBgtNum ();
				Invoke ("anim1", 1);
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			if (audio_wrong) {
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}

			anim_start = false;
		}
		else if (audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box" && ltr[6].renderer.material.name.Substring(0,9) != "empty_box" && ltr[7].renderer.material.name.Substring(0,9) != "empty_box") {
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt4_24_ltr_click.counter = 0;
			// A choice is shown again if any unlocked slot holds a letter with the same first
			// character.
			for (int i = 0; i <= ltr_choices.Length - 1; i++) {
				for (int s = 0; s <= ltr.Length - 1; s++) {
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			for (int i2 = 0; i2 <= ltr.Length - 1; i2++) {
				if (ltr[i2].collider.enabled) {
					ltr[i2].renderer.material = empty_box;
				}
			}
		}

		if (Input.GetKeyDown("escape")) {
			Application.LoadLevel ("main");
		}
	}
	
	/// <summary>
	/// Five half-second steps: each destroys the previous coin and plays the next one. anim6 adds
	/// the 5 coins to num_coin, matching the 5 points already written to the database.
	/// </summary>
	void anim1() {
		coins[0].animation.Play ();
		Invoke ("anim2", 0.5f);
	}
	
	void anim2() {
		Destroy(coins[0]);
		coins[1].animation.Play ();
		Invoke ("anim3", 0.5f);
	}
	
	void anim3() {
		Destroy(coins[1]);
		coins[2].animation.Play ();
		Invoke ("anim4", 0.5f);
	}
	
	void anim4() {
		Destroy(coins[2]);
		coins[3].animation.Play ();
		Invoke ("anim5", 0.5f);
	}
	
	void anim5() {
		Destroy(coins[3]);
		coins[4].animation.Play ();
		Invoke ("anim6", 0.5f);
	}
	
	void anim6() {
		Destroy(coins[4]);
		num_coin = num_coin + 5;
	}

	/// <summary>
	/// Saves the rounded time and the displayed coin text as remaining points.
	/// </summary>
	void OnApplicationPause () {
		dbAccess dba = GetComponent<dbAccess>();
		dba.OpenDB("bugtong.db");
		dba.BasicQuery ("update level"+ level +"_score set score"+ level +"_time = '" + myTimer.ToString ("F0") +"' where (profile_id = "+ profile_id +") and (bugtong"+ level +"_id = "+ bugtong_id +")");
		dba.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		dba.CloseDB();
	}

	void OnApplicationQuit () {
		dbAccess dba = GetComponent<dbAccess>();
		dba.OpenDB("bugtong.db");
		dba.BasicQuery ("update level"+ level +"_score set score"+ level +"_time = '" + myTimer.ToString ("F0") +"' where (profile_id = "+ profile_id +") and (bugtong"+ level +"_id = "+ bugtong_id +")");
		dba.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		dba.CloseDB();
	}

	/// <summary>
	/// Picks the next riddle through rand. If no score row exists for it, one is inserted as Active
	/// with the current remaining time, which that scene's Start then reads.
	/// </summary>
	void sunod() {
		rand ();
		dbAccess dba = GetComponent<dbAccess>();
		dba.OpenDB("bugtong.db");
		ArrayList check = dba.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong" + level + "_id","=",bugtong_nxt.ToString());

		if (check.Count < 1) {
			dba.BasicQuery ("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values("+ profile_check.user_id +", "+ bugtong_nxt +", '"+ myTimer.ToString ("F0") +"', 'Active')");
			dba.CloseDB();
		}
		else {
			dba.CloseDB();
		}
	}
	
	/// <summary>
	/// Random.Range with int bounds excludes the upper one, so bgtLast 51 gives 1 to 50. It redraws
	/// recursively on the current id or on any riddle already Deactive for this user.
	/// </summary>
	void rand() {
		bugtong_nxt = Random.Range (1 , btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id) {
			rand();
		}
		else {
			dbAccess dba = GetComponent<dbAccess>();
			dba.OpenDB("bugtong.db");
			ArrayList check = dba.SingleSelectWhereThree("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score" + level + "_status","=","'Deactive'","bugtong" + level + "_id","=",bugtong_nxt.ToString());
			dba.CloseDB();
			if (check.Count > 0) {
				rand();
			}
		}
	}

	/// <summary>
	/// 50 or more Deactive rows loads the ChooseOne scene. sunod still runs afterwards either way.
	/// </summary>
	void chkBgtNum () {
		dbAccess dba = GetComponent<dbAccess>();
		dba.OpenDB("bugtong.db");
		ArrayList check = dba.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score" + level + "_status","=","'Deactive'");
		dba.CloseDB();
		
		if (check.Count >= 50) {
			Application.LoadLevel("ChooseOne");
		}
		sunod ();
	}
}
