/*
 * Runs one riddle screen. Start loads the riddle text and answer, the active player's coins and
 * this riddle's saved time. Update counts the timer down, checks the six letter slots against the
 * answer, and either rewards a correct answer once or clears a full wrong answer. The static
 * fields (coins, profile, level, ids, timer, audio flag) are shared with the hint, letter, skip
 * and next-button scripts. Solving marks the riddle done, picks a next riddle through chkBgtNum,
 * sunod and rand, then plays a chain of coin animations that adds the 5 coins locally.
 */
using UnityEngine;
using System.Collections;

public class bgt3_27 : MonoBehaviour {

	public TextMesh txtBugtong1;

	public Material empty_box;

	private string bugtong1;
	private string word1;
	private string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	/// <summary>
	/// Set to false once the answer matches, so the countdown and the time-up save stop for the
	/// rest of the screen.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// One-shot guard: the points update, score save, next-riddle pick and coin animation run on
	/// the first matching frame only, although the match branch keeps running every frame after.
	/// </summary>
	private bool anim_start = true;
	/// <summary>
	/// Static so the skip script can read the remaining time; Start replaces the 250 with the value
	/// saved for this riddle.
	/// </summary>
	public static float myTimer = 250f;
	public static string profile_id;
	public static int num_coin;
	public GameObject correct_bg;
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// True while a result sound may still play. The correct branch sets it false, and the
	/// letter-retrieve and next buttons set it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;

	public GameObject[] ltr_choices = new GameObject[8];
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		level = 3;
		bugtong_id = 27;
		if (profile_check.narr_audio == true)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// From the riddle row, column 1 is the riddle text, with "LINE" markers turned into line
		// breaks, and column 2 is the answer word.
		ArrayList final = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		bugtong1 = final[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = final[2].ToString();

		// From the active profile row, column 3 holds the coin count and column 0 the profile id
		// used in every later query.
		final = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(final[3].ToString());
		profile_id = final[0].ToString();

		// Column 3 of this player's score row for this riddle is the saved remaining time, so the
		// countdown resumes where it stopped.
		final = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		myTimer = float.Parse(final[3].ToString());
		db.CloseDB();

	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
	
		if(GameObject.Find("One shot audio") != true){
			audio.volume = 0.5f;
		}
		if (timer_start == true)
		{
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				//Prints the remaining time
				txtSeconds.text = myTimer.ToString("F0");
			}
			// At zero the time-up scene is requested and this riddle's stored time is reset to
			// 250.
			if (myTimer <= 0f)
			{
				Application.LoadLevel("timesup");	
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (250) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		
		// The answer is the first character of each slot's material name, with two characters from
		// the last slot. Materials named "A…", "B…", "C…", "D…", "E…" and "F1…" give "ABCDEF1",
		// which matches the word "ABCDEF" plus "1" below.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) 
			+ ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) 
			+ ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,2);
		
		if(ans == word1+"1")
		{
			// Each frame moves the success background a fraction of the way toward the fixed
			// point; the fraction grows with Time.time.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, 
			                                             new Vector3(-4.8325e-07f,-6.589573e-07f ,-0.5258341f), Time.time * 0.005f);	
			timer_start = false;
			if (anim_start == true)
			{
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				// Adds 5 to both the total and remaining points, stores the time left and marks
				// this riddle 'Deactive', which rand, skip and chkBgtNum treat as already solved.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				chkBgtNum();
				//animation coins
				Invoke("anim1",1f);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// Stops the background audio and plays the correct sound once.
			if(audio_wrong == true){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if(audio_wrong == true && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box"
		        && ltr[2].renderer.material.name.Substring(0,9) != "empty_box"
		        && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" 
		        && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" 
		        && ltr[5].renderer.material.name.Substring(0,9) != "empty_box")
		{
			// Reached only when all six slots are filled with a wrong answer and audio_wrong is
			// still true.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt3_27_ltr_click.counter = 0;
			
			//display placed choices		
			for(int j = 0; j <= 7; j++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					// Re-shows every choice whose first character matches a slot that still has
					// its collider enabled. Hint-filled slots have their collider turned off, so
					// their letters stay placed.
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[j].renderer.material.name.Substring(0,1)) {
						ltr_choices[j].renderer.enabled = true;
						ltr_choices[j].collider.enabled = true;
					}
				}
			}
			// Empties only the slots placed by the player; hint letters stay.
			for(int j = 0; j <= 5; j++){
				if(ltr[j].collider.enabled == true){
					ltr[j].renderer.material = empty_box;
				}
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}
		
	/// <summary>
	/// Starts one second after solving. Each step plays the next coin and removes the previous one
	/// every 0.5 seconds, so anim6 runs about 3.5 seconds after the solve.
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
		// Adds locally the 5 coins that were already written to the database when the answer
		// matched.
		num_coin = num_coin + 5;
	}	

	/// <summary>
	/// Saves the remaining time and the displayed coin count, so a resumed session continues from
	/// these values.
	/// </summary>
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();

	}
	
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	/// <summary>
	/// Picks the next riddle through rand, then inserts an 'Active' score row for it with the
	/// current time if the player has none yet.
	/// </summary>
	void sunod(){
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList final = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(final.Count < 1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)"
			              +"values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		}
		else{
			db.CloseDB();
		}	

	}
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so ids run from 1 to bgtLast − 1. It
	/// rerolls by recursion while the pick equals this riddle or is already marked 'Deactive'.
	/// </summary>
	void rand(){
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id){
			rand();
		}
		else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList final = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if(final.Count>0){
				rand();
			}
		}
	}

	/// <summary>
	/// Counts this player's solved riddles; at 50 or more it requests the ClickTimes scene. In
	/// every case it then goes on to pick the next riddle.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList final = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		
		if(final.Count >= 50){
			Application.LoadLevel("ClickTimes");
		}		
		
		sunod();	
	}
}
