/*
 * Runs one four-letter riddle scene. Start reads the riddle text, its answer, the active profile's
 * coins and the saved countdown from bugtong.db. Update then counts down, rebuilds the guess from
 * the letter slots every frame and reacts to a right or wrong guess. A correct guess stores the
 * remaining time, marks the riddle Deactive, adds 5 points, prepares the next riddle through
 * chkBgtNum, sunod and rand, and starts the anim1 to anim6 coin chain. The static fields carry
 * this state to the click scripts for hints, slots, skipping and moving on, so Start must run
 * before those scripts read them.
 */
using UnityEngine;
using System.Collections;

public class bgt4_8 : MonoBehaviour {
	
	public TextMesh txtBugtong1;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	public Material empty_box;
	
	/// <summary>
	/// Answer slots, read left to right; the name of each slot's current material supplies one
	/// letter of the guess.
	/// </summary>
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// Letter tiles the player picks from; the wrong-answer reset scans all 8 of them.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	
	public static string profile_id;
	public static int num_coin;
	/// <summary>
	/// Remaining seconds; Start replaces the 200 with the value saved for this riddle, and skip and
	/// the save handlers write it back.
	/// </summary>
	public static float myTimer = 200;
	/// <summary>
	/// Limits the correct sound to one play and gates the wrong-answer reset; ltr_retrieve and
	/// susunod set it back to true.
	/// </summary>
	public static bool audio_wrong = true; 
	
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	private string bugtong1;
	private string word1;
	private string ans;
	
	private bool timer_start = true;
	/// <summary>
	/// Lets only the first frame of a correct answer do the database writes and start the coin
	/// chain.
	/// </summary>
	private bool anim_start = true;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	void Start () {
		Screen.SetResolution(480,800,true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 4;
		bugtong_id = 8;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		// Column 1 of the riddle row is the text, with LINE marking line breaks, and column 2 is
		// the answer the slots are compared against.
		ArrayList dataList = db.SingleSelectWhere("level" +level+ "_bugtong", "*", "bugtong" +level+ "_id", "=", bugtong_id.ToString());
		bugtong1 = dataList[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = dataList[2].ToString();
		
		// Column 0 of the active profile is its id, which the later queries key on, and column 3
		// is its coin count.
		dataList = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(dataList[3].ToString());
		profile_id = dataList[0].ToString();
		
		// A score row for this profile and riddle must already exist, because the countdown
		// resumes from its column 3.
		dataList = db.SingleSelectWhereTwo("level" +level+ "_score", "*", "profile_id", "=", profile_id, "bugtong" +level+ "_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(dataList[3].ToString());
		
		db.CloseDB();
		
	}
	
	void Update () {
		txtCoins.text = num_coin.ToString();
		
		// PlayClipAtPoint creates a temporary object named One shot audio, so the scene's own
		// source goes back to half volume only once no such clip is playing.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		
		if(timer_start){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = (myTimer).ToString("F0");
			}
			
			// Writing 200 into the score row gives the next visit to this riddle a full countdown,
			// since Start reads the timer from that row.
			if(myTimer <= 0){
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				
				db.BasicQuery("update level" +level+ "_score set score" +level+ "_time = (200) where (profile_id = " +profile_id+ ") and (bugtong" +level+ "_id = " +bugtong_id+ ")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore3 where profile_id = " +profile_id);
				
				db.CloseDB();
			}
		}
	
		// Only the first character of each material name counts, so an empty slot adds the e of
		// empty_box; slots holding materials named a, b, c and d give abcd.
		ans = ltr[0].renderer.material.name.Substring(0, 1) + 
			ltr[1].renderer.material.name.Substring(0, 1) + 
			ltr[2].renderer.material.name.Substring(0, 1) + 
			ltr[3].renderer.material.name.Substring(0, 1);
		
		if(ans == word1){
			// Lerp moves the banner a fraction of the remaining distance each frame; the fraction
			// is Time.time times 0.005, so it is 0.1 at 20 seconds, and from 200 seconds on it is
			// clamped to 1 and the banner lands on the target at once.
			correct_bg.transform.position = Vector3.Lerp(
				correct_bg.transform.position,
				new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f),
				Time.time * 0.005f);
			
			// Clearing timer_start freezes myTimer, so the time saved below and by any later pause
			// or quit is the time at which the answer was found.
			timer_start = false;
			if(anim_start){
				
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				// The stored points rise by 5 here, while num_coin in memory catches up only when
				// anim6 runs.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " +profile_id+ "");
				db.BasicQuery("update level" +level+ "_score set score" +level+ "_time = " +myTimer.ToString("F0")+", score" +level+ "_status = 'Deactive' where (profile_id = " +profile_id+ ") and (bugtong" +level+ "_id = " +bugtong_id+ ")");
				db.CloseDB();
				
				// chkBgtNum runs after this riddle is marked Deactive, so the solved count
				// includes it and rand will not pick it again.
				chkBgtNum();
				// After this 1 second delay each step follows 0.5 seconds later, so the five coins
				// play in turn and the 5 coins are added about 3.5 seconds from now.
				Invoke ("anim1", 1);
				
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			if(audio_wrong){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);
				
				audio_wrong = false;
			}
			
			anim_start = false;
		}else if(audio_wrong && 
			ltr[0].renderer.material.name.Substring(0, 9) != "empty_box"  &&
			ltr[1].renderer.material.name.Substring(0, 9) != "empty_box"  &&
			ltr[2].renderer.material.name.Substring(0, 9) != "empty_box"  &&
			ltr[3].renderer.material.name.Substring(0, 9) != "empty_box"){
			// Reached when every slot is filled, the guess is wrong and audio_wrong is still true;
			// counter drops back to 0 so letter clicks are counted afresh.
			AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
			bgt4_8_ltr_click.counter = 0;
			
			// Tiles are shown again before the slots are cleared, because the match reads each
			// slot's letter. A slot whose collider is disabled holds a hint letter, so it neither
			// returns a tile nor gets cleared.
			for(int i=0 ; i<= 7 ; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
					
			for(int i=0; i<= 3 ; i++){
				if(ltr[i].collider.enabled){
					ltr[i].renderer.material = empty_box;
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
				Application.LoadLevel("main"); 
			}
		
	}
	
	/// <summary>
	/// Each step plays one coin and schedules the next 0.5 seconds later, and the next step
	/// destroys the coin before it; the chain indexes coins 0 to 4.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();
		Invoke ("anim2", 0.5f);
	}
	void anim2(){
		Destroy(coins[0]);
		
		coins[1].animation.Play();
		Invoke ("anim3", 0.5f);
	}
	void anim3(){
		Destroy(coins[1]);
		
		coins[2].animation.Play();
		Invoke ("anim4", 0.5f);
	}
	void anim4(){
		Destroy(coins[2]);
		
		coins[3].animation.Play();
		Invoke ("anim5", 0.5f);
	}
	void anim5(){
		Destroy(coins[3]);
		
		coins[4].animation.Play();
		Invoke ("anim6", 0.5f);
	}
	void anim6(){
		Destroy(coins[4]);
		// Raises only the in-memory count that Update shows; the database already got its 5 points
		// when the answer was found.
		num_coin = num_coin + 5;
	}
	/// <summary>
	/// Saves the running or frozen time and the shown coin count; txtCoins.text mirrors num_coin as
	/// of the last Update.
	/// </summary>
	void OnApplicationPause () {
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level" +level+ "_score set score" +level+ "_time = '" +myTimer.ToString("F0")+"' where (profile_id = " +profile_id+ ") and (bugtong" +level+ "_id = " +bugtong_id+ ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " +profile_id);
		
		db.CloseDB();
	}
	
	void OnApplicationQuit() {
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level" +level+ "_score set score" +level+ "_time = '" +myTimer.ToString("F0")+"' where (profile_id = " +profile_id+ ") and (bugtong" +level+ "_id = " +bugtong_id+ ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " +profile_id);
		
		db.CloseDB();
	}
	
	/// <summary>
	/// Prepares the next riddle. Once rand picks bugtong_nxt, an Active score row holding the
	/// current time is inserted if none exists, because the next scene's Start reads its timer from
	/// that row.
	/// </summary>
	void sunod(){
		rand();
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		ArrayList dataList = db.SingleSelectWhereTwo("level" +level+ "_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
			"bugtong" +level+ "_id","=",bugtong_nxt.ToString());
		
		if(dataList.Count < 1){
			
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values(" +profile_check.user_id+ ", " +bugtong_nxt+ ", '" +myTimer.ToString("F0")+ "', 'Active')");
			
			db.CloseDB();
		}else{
			db.CloseDB();
		}
	}
	
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so with bgtLast 51 the ids run from 1
	/// to 50. A draw that equals the current riddle or is already Deactive for this profile is
	/// redrawn by recursion.
	/// </summary>
	void rand(){
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
			
		if(bugtong_nxt == bugtong_id){
			rand();
		}else{
			dbAccess db = GetComponent<dbAccess>();
				
			db.OpenDB("bugtong.db");
			ArrayList dataList = db.SingleSelectWhereThree("level" +level+ "_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
				"score" +level+ "_status", "=", "'Deactive'",
				"bugtong" +level+ "_id","=",bugtong_nxt.ToString());
			
			db.CloseDB();
				
			if(dataList.Count > 0){
				rand();
			}
		}
	}
	
	/// <summary>
	/// Counts this profile's Deactive rows and loads ChooseOne at 50 or more; sunod still runs
	/// afterwards either way.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
			
		db.OpenDB("bugtong.db");
		ArrayList dataList = db.SingleSelectWhereTwo("level" +level+ "_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
				"score" +level+ "_status", "=", "'Deactive'");
			db.CloseDB();
				
		if(dataList.Count >= 50){
			Application.LoadLevel("ChooseOne");
		}
		sunod();
	}
}
