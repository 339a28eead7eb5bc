/*
 * Runs one level-4 puzzle scene for bugtong_id 3. Start reads three things from bugtong.db: the
 * prompt, the expected five-letter word, and the active player's coins and saved timer. Update
 * counts the timer down, builds an answer from the first letter of each slot's material name and
 * compares it with the word. A match stops the timer, credits and records 5 points once, marks the
 * entry 'Deactive', prepares a next bugtong and plays a chained coin animation. A full wrong row
 * plays a sound and sends the player-placed letters back to the choices. Static fields share the
 * profile, coins, timer and next id with the hint, skip and next-button scripts.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt4_3 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1;
	string word1;
	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	
	/// <summary>
	/// Static, so the hint, skip and next-button scripts read these without a reference; they also
	/// keep their values across scene loads.
	/// </summary>
	public static string profile_id;
	/// <summary>
	/// The 200 initializer is replaced in Start by the time saved in this profile's score row.
	/// </summary>
	public static float myTimer = 200f;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Gates the answer sounds. It is cleared after the correct sound so that sound plays once, and
	/// set back to true by the slot-retrieve and next-button scripts.
	/// </summary>
	public static bool audio_wrong = true;
	
	bool timer_start = true;
	/// <summary>
	/// timer_start stops the countdown once solved; anim_start limits the reward writes and coin
	/// animation to the first solved frame.
	/// </summary>
	bool anim_start = true;
	
	/// <summary>
	/// Answer slots; each slot's material name starts with the letter it shows, or with empty_box
	/// when empty.
	/// </summary>
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];

	void Start () {
		Screen.SetResolution(480,800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 4; //PLAYER ON WHAT LEVEL
		bugtong_id = 3; //WHAT BUGTONG
		
		if(profile_check.narr_audio == true){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		//TEXT FROM DATABASE
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		ArrayList lvl_bugtong = dbAccess.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 1 is the prompt, with the marker LINE where a line break goes; column 2 is the
		// word the slots must spell.
		bugtong1 = lvl_bugtong[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = lvl_bugtong[2].ToString();
	
		//GET REMAINING POINTS
		lvl_bugtong = dbAccess.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		// Column 3 of the active profile row is the remaining balance and column 0 its id, used in
		// every later where clause.
		num_coin = int.Parse(lvl_bugtong[3].ToString());
		profile_id = lvl_bugtong[0].ToString();
		
		//GET LAST SAVE TIMER
		lvl_bugtong = dbAccess.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 3 of the score row is the saved remaining time, so a revisited bugtong resumes
		// its countdown.
		myTimer = float.Parse(lvl_bugtong[3].ToString());
		dbAccess.CloseDB();
	}
	
	void Update () {
		txtCoins.text = num_coin.ToString();
		// PlayClipAtPoint creates a temporary object named One shot audio; the scene's own source
		// is set to half volume whenever none exists.
		if(GameObject.Find("One shot audio") == null){
			audio.volume = 0.5f;
		}
		
		//TIMER
		if(timer_start == true){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			// At zero the times-up scene is requested and the stored time is set back to 200, so
			// the next attempt starts a full countdown.
			if(myTimer <= 0){
				Application.LoadLevel("timesup");
				dbAccess dbAccess = GetComponent<dbAccess>();
				dbAccess.OpenDB("bugtong.db");
				dbAccess.BasicQuery("update level"+level+"_score set score"+level+"_time = (200) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")"); //DB TIMER SAVER
				dbAccess.BasicQuery("update player_profile set profile_remain_points = levelscore3 where profile_id = "+profile_id);
				dbAccess.CloseDB();
			}
		}
		
		// For example, slots showing K, A, H, O, N give KAHON; an empty slot contributes the e of
		// empty_box.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1)
			+ ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1)
			+ ltr[4].renderer.material.name.Substring(0,1);
		
		
		//COMPARE TO ANSWER
		if(ans == word1){
			// Vector3.Lerp clamps t, and Time.time*0.005 grows with time since the game started.
			// At 20 seconds each frame covers 10% of the remaining distance; from 200 seconds on
			// the banner sits on the target.
			correct_bg.transform.position = Vector3.Lerp(
				correct_bg.transform.position, new Vector3(-0.0000004832494f,-0.0000006589573f,-0.5258341f),Time.time*0.005f);
			timer_start = false;//TIMER STOP
			// Runs on the first matching frame only, while the banner, confetti and sound checks
			// below repeat every frame.
			if(anim_start == true){
				//NUMBER OF SOLVED BUGTONG
				dbAccess dbAccess = GetComponent<dbAccess>();
				dbAccess.OpenDB("bugtong.db");
				dbAccess.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				// The stored time is the remaining seconds; Deactive is what rand and the skip
				// button use to rule out solved entries.
				dbAccess.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				dbAccess.CloseDB();
				// Placed after the Deactive update so the solved count includes this entry.
				chkBgtNum ();
				
				//PARTICLE AND COINS
				Invoke ("anim1",1);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			if(audio_wrong == true){
				audio.Stop();//STOP NARRATOR
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		// Fires only when all five slots are filled and wrong. audio_wrong stays true, but
		// emptying the slots below makes this condition false on the next frame.
		if(ans != word1 && 
			audio_wrong == true &&
			ltr[0].renderer.material.name.Substring(0,9)!="empty_box" && ltr[1].renderer.material.name.Substring(0,9)!="empty_box" && 
			ltr[2].renderer.material.name.Substring(0,9)!="empty_box" && ltr[3].renderer.material.name.Substring(0,9)!="empty_box" && 
			ltr[4].renderer.material.name.Substring(0,9)!="empty_box"){
			
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt4_3_ltr_click.counter = 0;
			//ENALBE CHOICES
			for(int i=0; i<=7; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					// A slot with an enabled collider was filled by the player; hint-filled slots
					// have it disabled and stay put. Each choice whose first letter matches such a
					// slot is shown and made clickable again.
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			//EMPTY BEHIND PARELLOGRAM
			for(int j=0; j<=4; j++){
				if(ltr[j].collider.enabled==true){
					ltr[j].renderer.material = empty_box;
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");	
		}
	}
	
	
	/// <summary>
	/// The chain starts 1 second after solving, and each step destroys the previous coin and plays
	/// the next 0.5 seconds apart. anim6 adds the 5 points to the shown count about 3.5 seconds
	/// after solving; the database was credited at solve time.
	/// </summary>
	void anim1(){ //FIRST PARTICLE
		coins[0].animation.Play();
		Invoke ("anim2",0.5f);
	}
	void anim2(){ //SECOND PARTICLE
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke ("anim3",0.5f);
	}
	void anim3(){ //THIRD PARTICLE
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke ("anim4",0.5f);
	}
	void anim4(){ //FOURTH PARTICLE
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke ("anim5",0.5f);
	}
	void anim5(){ //FIFTH PARTICLE
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke ("anim6",0.5f);
	}
	void anim6(){ //END PARTICLE ANIMATION
		Destroy(coins[4]);
		num_coin = num_coin + 5;
	}
	
	void OnApplicationPause(){
		//TIMER SAVER
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		// Stores the remaining seconds and the displayed balance for the active profile.
		dbAccess.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")
			+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		dbAccess.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+
			" where profile_id = "+profile_id);
		dbAccess.CloseDB();		
	}
	void OnApplicationQuit(){
		//TIMER SAVER
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		// Same writes as on pause.
		dbAccess.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")
			+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		dbAccess.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+
			" where profile_id = "+profile_id);
		dbAccess.CloseDB();	
	}
	
	/// <summary>
	/// Picks the next bugtong with rand. If this user has no score row for it, inserts an Active
	/// row carrying the current timer, so that scene's Start finds a saved time.
	/// </summary>
	void sunod(){
		rand();
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		ArrayList rand_bgt = dbAccess.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),
			"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		// A count below 1 means no row was returned.
		if(rand_bgt.Count<1){
			//INSERT TO LEVEL SCORE
			dbAccess.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)"+
				"values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			dbAccess.CloseDB();
		}
		else{
			dbAccess.CloseDB();
		}
	}
	
	void rand(){
		// Random.Range with int arguments excludes the upper bound: with bgtLast 51, ids run from
		// 1 to 50.
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		// Draws again when the pick is the current bugtong or one this user has already marked
		// Deactive.
		if(bugtong_nxt == bugtong_id){
			rand ();
		}
		else{
			dbAccess dbAccess = GetComponent<dbAccess>();
			dbAccess.OpenDB("bugtong.db");
			ArrayList rand_bgt = dbAccess.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),
				"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			dbAccess.CloseDB();
			if(rand_bgt.Count>0){
				rand ();
			}

		}
	}
	
	void chkBgtNum(){
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		ArrayList rand_bgt = dbAccess.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),
			"score"+level+"_status","=","'Deactive'");
		dbAccess.CloseDB();
		// With 50 or more Deactive entries the ChooseOne scene is requested; sunod still runs
		// afterwards.
		if(rand_bgt.Count>=50){
			Application.LoadLevel("ChooseOne");
		}
		sunod();
	}
}
