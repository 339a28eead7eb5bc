/*
 * Runs the five-slot word puzzle with id 30, following the same flow as bgt2_3. Start loads the
 * puzzle text, answer, coins and saved time from bugtong.db, and Update counts down and compares
 * the slot characters with the answer. A first match writes the award and 'Deactive' status,
 * chooses bugtong_nxt and runs the coin animation chain. A full wrong answer returns unlocked
 * pieces to the choice row. Its static fields are read and written by the bgt2_30 helper scripts.
 */
using System.Collections;
using System;
using Mono.Data.SqliteClient;
using UnityEngine;
public class bgt2_30 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1, word1, ans;
	public TextMesh txtCoins, txtSeconds, txtSec;
	public GameObject[] ltr = new GameObject[5];
	public GameObject correct_bg;
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];

	/// <summary>
	/// Static so the helper scripts can reach these values; they also survive scene loads.
	/// </summary>
	public static string profile_id;
	public static int num_coin, bugtong_id, bugtong_nxt, level;
	public AudioClip narrator, wrong, correct;

	bool timer_start=true;
	bool anim_start=true;
	

	public GameObject[] ltr_choices = new GameObject[8];
	/// <summary>
	/// Replaced in Start by the seconds saved in this profile's score row.
	/// </summary>
	public static float myTimer = 300;
	/// <summary>
	/// Cleared after the correct sound plays and set again by bgt2_30_ltr_retrieve and
	/// bgt2_30_susunod; it also gates the wrong-answer reset.
	/// </summary>
	public static bool audio_wrong = true;

	void Start() {
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		// These values form the names in every query, such as "level2_score" and "bugtong2_id =
		// 30".
		level = 2;
		bugtong_id = 30;

		if (profile_check.narr_audio) {
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess db1 = GetComponent<dbAccess>();
		db1.OpenDB("bugtong.db");

		// Column 1 is the shown text, with "LINE" turned into a line break; column 2 is the
		// answer.
		ArrayList listt = db1.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+ level+"_id","=",bugtong_id.ToString());
		bugtong1 = listt[1].ToString ();
		txtBugtong1.text = bugtong1.Replace ("LINE", "\n");
		word1 = listt[2].ToString ();

		// Column 0 of the active profile row is the profile id and column 3 is the coin count.
		listt = db1.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(listt[3].ToString());
		profile_id = listt[0].ToString ();

		// Column 3 of the score row is the remaining time, so an earlier session's countdown
		// carries on.
		listt = db1.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=",profile_id,"bugtong" + level + "_id","=",bugtong_id.ToString());
		myTimer = float.Parse (listt [3].ToString ());

		db1.CloseDB ();
	}

	void Update () {
		// OnApplicationPause and OnApplicationQuit save this displayed text as the remaining
		// points.
		txtCoins.text = num_coin.ToString ();
		if (!GameObject.Find ("One shot audio")) {
			audio.volume = 0.5f;
		}

		//countdown
		if (timer_start) {
			// F0 rounds to whole seconds for display, for example 4.5 shows "4" or "5" by the
			// usual rounding of .NET.
			if (myTimer > 0){
				myTimer -= Time.deltaTime;					
				txtSeconds.text = myTimer.ToString("F0");
			}
			// Time out: the timesup scene is requested, then the stored time goes back to 300 and
			// remaining points are copied from the profile's levelscore1 column.
			if (myTimer <= 0) {
				Application.LoadLevel("timesup");
				
				dbAccess db1 = GetComponent<dbAccess> ();
				db1.OpenDB ("bugtong.db");
               
				db1.BasicQuery ("update level" + level + "_score set score" + level + "_time = (300) where (profile_id = " + profile_id + ") and (bugtong"+ level +"_id = " + bugtong_id + ")");       
				db1.BasicQuery ("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
				db1.CloseDB ();
			}
		}		
			
		// Five first characters build the candidate, so materials starting "h", "e", "l", "l" and
		// "o" give "hello".
		ans = this.ltr[0].renderer.material.name.Substring(0,1)+this.ltr[1].renderer.material.name.Substring(0,1)+this.ltr[2].renderer.material.name.Substring(0,1)+this.ltr[3].renderer.material.name.Substring(0,1)+this.ltr[4].renderer.material.name.Substring(0,1);
		
		if (ans==word1) {	
			// The factor Time.time × 0.005 reaches Lerp's cap of 1 at 200 s.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.0000004832500f, -0.0000006589573f, -0.5258341f), Time.time*0.005f);
			timer_start = false;

			// Runs once per solve because anim_start is cleared below.
			if(anim_start){
				dbAccess db = GetComponent<dbAccess> ();
				db.OpenDB ("bugtong.db");
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				// Status 'Deactive' is written before chkBgtNum counts those rows, and rand skips
				// ids that have it.
				db.BasicQuery ("update level"+level+"_score set score"+level+"_time = " + myTimer.ToString ("F0") + ", score"+level+"_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
				db.CloseDB ();
				chkBgtNum();

				// The coins run from 1 s to 3.5 s after the solve; num_coin rises at the end.
				Invoke("anim1", 1);
			}

			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;

			// Plays the correct sound only once, because audio_wrong stays false until the
			// retrieve or susunod script resets it.
			if (audio_wrong){				
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}

			anim_start = false;
		}
		else if (audio_wrong == true && this.ltr [0].renderer.material.name.Substring(0, 9) != "empty_box" && this.ltr [1].renderer.material.name.Substring(0, 9) != "empty_box" && this.ltr [2].renderer.material.name.Substring(0, 9) != "empty_box" && this.ltr [3].renderer.material.name.Substring(0, 9) != "empty_box" && this.ltr [4].renderer.material.name.Substring(0, 9) != "empty_box") {
			// Fires once all five slots are filled with a wrong answer while audio_wrong is set.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);

			// The click counter in bgt2_30_ltr_click restarts at 0.
			bgt2_30_ltr_click.counter = 0;
			// Restores every choice piece whose first character equals that of a slot with its
			// collider still on; hint-filled slots have their collider off and are not affected.
			for (int a=0; a<=7; a++) {
				for (int s = 0; s <= ltr.Length - 1; s++) {
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[a].renderer.material.name.Substring(0,1)) {
						ltr_choices[a].renderer.enabled = true;
						ltr_choices[a].collider.enabled = true;
					}
				}
			}
			// Emptying the unlocked slots keeps this branch from firing on the following frame.
			for (int b=0; b<=4; b++) {
				if(ltr[b].collider.enabled == true){
					ltr[b].renderer.material = empty_box;
				}
			}
		}

		// Back buttom on mobile
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}       
    }



	/// <summary>
	/// This is the first step of a chain. Each next step destroys the previous coin and plays the
	/// following one 0.5 s later, and anim6 finally adds 5 to num_coin.
	/// </summary>
	void anim1 ()
	{
		coins [0].animation.Play ();
		Invoke ("anim2", .5f);
	}
	
	void anim2() {
		Destroy(coins[0]);
		coins [1].animation.Play ();
		Invoke ("anim3", .5f);
	}
	
	void anim3() {
		Destroy(coins[1]);
		
		coins [2].animation.Play ();
		Invoke ("anim4", .5f);
	}
	
	void anim4() {
		Destroy(coins[2]);
		
		coins [3].animation.Play ();
		Invoke ("anim5", .5f);
	}
	
	void anim5() {
		Destroy(coins[3]);
		
		coins [4].animation.Play ();
		Invoke ("anim6", .5f);
	}
	
	void anim6() {
		Destroy(coins[4]);
        num_coin += 5;
	}

	/// <summary>
	/// Persists the rounded time and the displayed coin count when the app pauses, as
	/// OnApplicationQuit does on exit.
	/// </summary>
	void OnApplicationPause() {
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB();
	}

	void OnApplicationQuit() {
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery ("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString ("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB();
	}

	/// <summary>
	/// After rand picks bugtong_nxt, an 'Active' row with the current time is inserted for it when
	/// the select returns nothing.
	/// </summary>
	void sunod(){
		rand ();

		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB("bugtong.db");

		ArrayList listt = db.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong" + level + "_id","=",bugtong_nxt.ToString());

		if(listt.Count < 1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+ bugtong_nxt+", '" + myTimer.ToString ("F0") + "', 'Active')");
			db.CloseDB ();
		}else{
			db.CloseDB ();		
		}
	}

	/// <summary>
	/// Draws an id from 1 up to bgtLast − 1 and recurses while it equals 30 or has a 'Deactive' row
	/// for this profile.
	/// </summary>
	void rand(){
		bugtong_nxt = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);
		
		if (bugtong_nxt == bugtong_id) {
			rand();
		}else{
			dbAccess db = GetComponent<dbAccess> ();
			db.OpenDB ("bugtong.db");
			ArrayList listt = db.SingleSelectWhereThree ("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
				
			if(listt.Count >0){
				rand();
			}
		}
	}

	/// <summary>
	/// Requests the FindTheDiff scene once 50 or more of this profile's rows are 'Deactive', then
	/// still calls sunod.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		ArrayList listt = db.SingleSelectWhereTwo ("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB ();
		
		if (listt.Count >= 50) {
			Application.LoadLevel("FindTheDiff");
		}
		sunod ();
	}
}
