/*
 * Runs the level 4 riddle with id 9, with five letter slots. Start loads the riddle, its answer,
 * the active profile's coins and the saved countdown. Update counts down, compares the five slot
 * letters with the answer every frame, rewards a correct guess and resets a wrong one. On success
 * chkBgtNum, sunod and rand prepare the next riddle and the anim chain adds the coins. The static
 * fields are what the click scripts read and change.
 */
using UnityEngine;
using System.Collections;

public class bgt4_9 : MonoBehaviour {
	
	public TextMesh txtBugtong1;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	public Material empty_box;
	
	/// <summary>
	/// Five answer slots; each supplies the first character of its material name to the guess.
	/// </summary>
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// All 8 letter tiles, scanned when a wrong guess returns its letters.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	
	public static string profile_id;
	public static int num_coin;
	/// <summary>
	/// Overwritten in Start by the saved seconds for this riddle.
	/// </summary>
	public static float myTimer = 200;
	/// <summary>
	/// True until the correct sound plays, and again after a slot is emptied or the next riddle is
	/// chosen.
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
	/// Makes the database writes and the coin chain happen on the first correct frame only.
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
		bugtong_id = 9;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		// Column 1 is the riddle text with LINE for line breaks, and column 2 is the five-letter
		// answer.
		ArrayList dataList = db.SingleSelectWhere("level" +level+ "_bugtong", "*", "bugtong" +level+ "_id", "=", bugtong_id.ToString());
		bugtong1 = dataList[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		
		word1 = dataList[2].ToString();
		 
		// Column 0 is the profile id used in the later queries, and column 3 is the coin count.
		dataList = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(dataList[3].ToString());
		profile_id = dataList[0].ToString();
		
		// The countdown resumes from column 3 of this profile's score row, which sunod or skip
		// created before this scene loaded.
		dataList = db.SingleSelectWhereTwo("level" +level+ "_score", "*", "profile_id", "=", profile_id, "bugtong" +level+ "_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(dataList[3].ToString());
		
		db.CloseDB();
		
	}
	
	void Update () {
		txtCoins.text = num_coin.ToString();
		
		// Half volume comes back only when no One shot audio object from PlayClipAtPoint remains.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		
		if(timer_start){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = (myTimer).ToString("F0");
			}
			
			// A timed-out riddle has 200 stored, so it starts over with a full countdown.
			if(myTimer <= 0){
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				
				db.BasicQuery("update level" +level+ "_score set score" +level+ "_time = (200) where (profile_id = " +profile_id+ ") and (bugtong" +level+ "_id = " +bugtong_id+ ")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore3 where profile_id = " +profile_id);
				
				db.CloseDB();
			}
		}
	
		// Five first characters make the guess; materials named v, w, x, y and z give vwxyz, and
		// an empty slot contributes e.
		ans = ltr[0].renderer.material.name.Substring(0, 1) + 
			ltr[1].renderer.material.name.Substring(0, 1) + 
			ltr[2].renderer.material.name.Substring(0, 1) + 
			ltr[3].renderer.material.name.Substring(0, 1) + 
			ltr[4].renderer.material.name.Substring(0, 1);
		
		if(ans == word1){
			// The Lerp factor Time.time times 0.005 reaches 1 at 200 seconds, after which the
			// banner sits on the target.
			correct_bg.transform.position = Vector3.Lerp(
				correct_bg.transform.position,
				new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f),
				Time.time * 0.005f);
			
			// The countdown stops here, so the time saved from now on is the solving time.
			timer_start = false;
			
			if(anim_start){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				
				// Adds 5 to both point columns in the database; the in-memory num_coin follows in
				// anim6.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " +profile_id+ "");
				db.BasicQuery("update level" +level+ "_score set score" +level+ "_time = " +myTimer.ToString("F0")+", score" +level+ "_status = 'Deactive' where (profile_id = " +profile_id+ ") and (bugtong" +level+ "_id = " +bugtong_id+ ")");
				
				db.CloseDB();
				
				// Runs after the Deactive update so the count and the next pick already treat this
				// riddle as solved.
				chkBgtNum();
				// First coin after 1 second, then one every 0.5 seconds, with the coin total
				// raised after about 3.5 seconds.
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
			ltr[3].renderer.material.name.Substring(0, 9) != "empty_box" &&
			ltr[4].renderer.material.name.Substring(0, 9) != "empty_box"){
			// Every slot is filled but the guess is wrong; counter is reset so letter clicks are
			// counted from zero.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt4_9_ltr_click.counter = 0;
			
			// A tile is shown again when a still-clickable slot holds its letter; this has to
			// happen before the slots below are cleared. Hint-locked slots keep their letters.
			for(int i=0 ; i<= 7 ; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
					
			for(int i=0; i<= 4 ; i++){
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
	/// Chain of five coins, each destroyed by the next step 0.5 seconds after it starts playing.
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
		// The database already has these 5 points; this updates the displayed count.
		num_coin = num_coin + 5;
	}
	/// <summary>
	/// Stores the current time and the shown coin text so the riddle resumes from here.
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
	/// Picks the next riddle through rand and inserts an Active score row with the current time if
	/// this profile has none for it.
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
	/// Draws ids from 1 to bgtLast minus 1 and redraws by recursion while the draw is this riddle
	/// or one already marked Deactive.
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
	/// At 50 or more solved riddles ChooseOne is loaded; the next riddle is still prepared
	/// afterwards.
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
