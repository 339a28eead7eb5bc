/*
 * Runs one four-letter riddle screen. Start reads the riddle text, the answer word, the active
 * profile's coins and the saved time left from bugtong.db. Update then counts the timer down each
 * frame, spells the player's row from the four slot materials, and reacts once the row matches or
 * is full and wrong. A match pays five coins once in the database and marks the riddle 'Deactive'.
 * It then picks and registers the next riddle through chkBgtNum, sunod and rand, and starts the
 * anim1 to anim6 coin chain. The static fields are shared with this screen's click, hint, skip and
 * next-button scripts.
 */
using System.Security.Cryptography;
using UnityEngine;
using System.Collections;
using System;
public class bgt5_11 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1, word1, ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds,txtSec;
	public GameObject correct_bg;
	public static string profile_id;
	/// <summary>
	/// These statics persist across scene loads and are read by the other scripts of this screen;
	/// bugtong_nxt holds the id rand chose for the next button.
	/// </summary>
	public static int num_coin, bugtong_id, bugtong_nxt, level;
	public AudioClip narrator, wrong, correct;
	/// <summary>
	/// Seconds left; Start replaces this with the value saved in this riddle's score row.
	/// </summary>
	public static float myTimer = 150;
	bool timer_start = true;
	/// <summary>
	/// Gates the correct and wrong sounds. It is cleared after the correct sound plays and set back
	/// to true when a slot is emptied or the next riddle is opened.
	/// </summary>
	public static bool audio_wrong = true;
	/// <summary>
	/// Lets the reward, the database writes and the coin animation run only on the first frame the
	/// answer matches.
	/// </summary>
	bool anim_start = true;

	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[4];

	void Start () {		
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 5;
		bugtong_id = 11;

		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList aList = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 1 of the riddle row is the text, with LINE marking line breaks; column 2 is the
		// answer compared against the slots.
		bugtong1 = aList[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = aList[2].ToString();
		// Only the profile row whose status is 'Active' is read; column 0 is its id and column 3
		// its coin count.
		aList = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(aList[3].ToString());
		profile_id = aList[0].ToString();
		
		aList = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());

		// Time left resumes from column 3 of this profile's score row for this riddle, so a paused
		// or skipped riddle continues where it stopped.
		myTimer = float.Parse(aList[3].ToString());
		db.CloseDB();
		
	}

	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		// PlayClipAtPoint creates a temporary object named One shot audio; while none exists, the
		// scene's own audio is set to half volume.
		if (!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}

		if (timer_start == true){
				if (myTimer > 0){
					// Time.deltaTime is subtracted each frame and the result is shown rounded to
					// whole seconds, e.g. 12.6 shows as 13.
					myTimer -= Time.deltaTime;
					txtSeconds.text = myTimer.ToString("F0");
				}
				if (myTimer <= 0){
					// On expiry the timesup scene is loaded and this riddle's saved time is set
					// back to 150; profile_remain_points is overwritten with the profile's
					// levelscore3 value.
					Application.LoadLevel("timesup");
					dbAccess db = GetComponent<dbAccess>();
					db.OpenDB("bugtong.db");
					db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
					db.BasicQuery ("update player_profile set profile_remain_points = levelscore3 where profile_id = "+profile_id);
					db.CloseDB();
				}
		}
			// Each slot's material name starts with the letter it shows, so the first characters
			// spell the row; an empty slot adds the e of empty_box. Example: slots holding
			// materials starting with a, b, c, d give abcd.
			ans = ltr[0].renderer.material.name.Substring(0,1) + 
				  ltr[1].renderer.material.name.Substring(0,1) + 
				  ltr[2].renderer.material.name.Substring(0,1) + 
				  ltr[3].renderer.material.name.Substring(0,1);
		if (ans == word1){
			// The lerp factor grows with Time.time, so the panel moves faster the longer the app
			// has run. At Time.time 100 each frame covers half the remaining distance, and from
			// 200 seconds on the panel jumps straight to the target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.00000048325f,-0.0000006589573f,-0.5258341f), Time.time * 0.005f);
			// Stopping the timer keeps the solved time from changing after it is written below.
			timer_start = false;

			if (anim_start == true){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				// Adds 5 to both total and remaining points in the database; the in-memory coin
				// count gets its 5 later, in anim6.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id);
				// Stores the time left and marks this riddle 'Deactive', the status that rand,
				// skip and chkBgtNum treat as solved.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();

			// The next riddle is chosen and registered before the coin chain starts a second
			// later.
			chkBgtNum();
				Invoke("anim1",1);
			}
			     conf[0].enableEmission = true;
			     conf[1].enableEmission = true;
			     conf[2].enableEmission = true;			
					// Plays once; audio_wrong stays false until a slot is emptied or the next
					// riddle is opened.
					if(audio_wrong == true){
						audio.Stop();
						AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);
						audio_wrong = false;
					}
			anim_start = false;
		}else{		
			if(audio_wrong == true){
				// Wrong feedback fires only when all four slots are filled and the row does not
				// match.
				if (ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
					ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
					ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
					ltr[3].renderer.material.name.Substring(0,9) != "empty_box" ){
						AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
						// Resets the click counter and shows all four choice tiles again, then
						// empties every slot whose collider is still enabled.
						bgt1_ltr_click.counter = 0;
						for (int count = 0; count <= 3; count++)
						{
								ltr_choices[count].renderer.enabled = true;
								ltr_choices[count].collider.enabled = true;					
						}
						for (int cnt = 0; cnt <= 3; cnt++)		
							{
								if (ltr[cnt].collider.enabled == true){
									ltr[cnt].renderer.material = empty_box;
								}
							}
				}
			}

		}
  	 //escape
  	 if (Input.GetKeyDown(KeyCode.Escape)){
       Application.LoadLevel("main");
       									}
	}
	/// <summary>
	/// anim1 to anim6 form a timed chain. Each step plays one coin animation, removes the previous
	/// coin and schedules the next step 0.5 s later, so the five coins are credited 1 + 5 × 0.5 =
	/// 3.5 s after the correct answer.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();
		Invoke("anim2",0.5f);
	
	}
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",0.5f);
	
	}
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",0.5f);
	
	}
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",0.5f);
	
	}
	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",0.5f);
	
	}
	void anim6(){
		Destroy(coins[4]);
		// Brings the in-memory count in line with the +5 already written at solve time.
		num_coin += 5;
	}
	/// <summary>
	/// Saves the time left as text and the displayed coin count, so the next Start of this scene
	/// resumes from them.
	/// </summary>
	void OnApplicationPause(){	
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery ("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	/// <summary>
	/// Same save as on pause.
	/// </summary>
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery ("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	/// <summary>
	/// Picks the next riddle through rand and creates its score row with the current time and
	/// status 'Active', unless this user already has a row for it; an existing row is left
	/// untouched.
	/// </summary>
	void sunod(){
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList id = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		
		if (id.Count < 1) {
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");   
			db.CloseDB();
		}else{
			
			db.CloseDB();
		}
	}
	/// <summary>
	/// Draws an id from 1 to bgtLast − 1, since the integer Range excludes its upper bound. It
	/// redraws recursively while the id equals the current riddle or this user has a 'Deactive' row
	/// for it.
	/// </summary>
	void rand(){
		bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
		
		if (bugtong_nxt == bugtong_id){
			rand();
		}
		else {
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList all_id = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if (all_id.Count > 0) {
				rand();
			}
		}
	}
	/// <summary>
	/// Loads Finish once the list returned for this user's 'Deactive' rows has 50 or more entries,
	/// then still calls sunod so the next riddle gets registered.
	/// </summary>
	void chkBgtNum(){
	dbAccess db = GetComponent<dbAccess>();
	db.OpenDB("bugtong.db");
	ArrayList count = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
	db.CloseDB();
		if (count.Count >= 50){
			Application.LoadLevel("Finish");
		}

	sunod();
	}
}
