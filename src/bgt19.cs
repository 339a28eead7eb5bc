/*
 * The riddle's text and answer, the active profile's coins and id, and the saved time left for
 * this riddle are read from bugtong.db at start. Each frame the clock counts down and the slots
 * are spelled into a word. A match rewards once and picks the next riddle; a full wrong board is
 * cleared. The static fields (coins, profile, level, ids, timer, audio_wrong) are shared with this
 * riddle's hint, skip, next, letter and retrieve scripts. chkBgtNum then sunod then rand choose an
 * unsolved next riddle and give it a score row that bgt19_susunod loads.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Controller for riddle 19 of level 1. It loads the riddle, runs the countdown, checks the five
/// answer boxes every frame, and on a solve records the result and picks the next riddle.
/// </summary>
public class bgt19 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	string bugtong1;
	string word1;
	
	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	bool timer_start = true;
	bool anim_start = true;
	/// <summary>
	/// The word is read from the first character of each slot's material name, so five slots give a
	/// five-letter attempt.
	/// </summary>
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	
	public GameObject correct_bg;
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	/// <summary>
	/// Static, so the skip script can copy the time left into the next riddle's row. Start replaces
	/// 350 with the saved value.
	/// </summary>
	public static float myTimer = 350;
	
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	/// <summary>
	/// While true, the correct sound has not played yet and wrong full boards are reset. Retrieve
	/// and next set it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	
	void Start()
	{
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 1;
		bugtong_id = 19;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList table = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		// Columns are read by position: 1 is the riddle text, whose LINE markers become newlines,
		// and 2 is the answer.
		bugtong1 = table[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = table[2].ToString();
		
		table = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		// Takes the first Active profile row: column 3 holds the coins and column 0 the id.
		num_coin = int.Parse(table[3].ToString());
		profile_id = table[0].ToString();
		
		table = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		// Column 3 is the saved time left, so a riddle resumes where it stopped.
		myTimer = float.Parse (table[3].ToString());
		
		db.CloseDB();
	}

	void Update()
	{
		txtCoins.text = num_coin.ToString();
		
		audio.volume = 0.5f;
		
		if(!GameObject.Find ("One shot audio"))
		{
			audio.volume = 0.5f;
		}
		
		if(timer_start){
			if(myTimer > 0)
			{
		       myTimer -= Time.deltaTime;
		       txtSeconds.text = myTimer.ToString("F0");
			}
		
			if (myTimer <= 0) 
			{ 
				Application.LoadLevel("timesup");
				
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB ("bugtong.db");
				// Running out of time resets this row's time to 350 and the profile's remaining
				// coins to 0.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		

     	// For example, slots holding "s","a","b","o","n" give "sabon", and an empty slot
     	// contributes "e".
     	ans = ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)
		+ltr[2].renderer.material.name.Substring(0,1)+ltr[3].renderer.material.name.Substring(0,1)
		+ltr[4].renderer.material.name.Substring(0,1);

		
		//CORRECT ANSWER
		if(ans == word1){
			// Runs every solved frame, moving correct_bg toward its target by a fraction that
			// grows with Time.time.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time*0.005f);
			timer_start = false;
			
			// anim_start is true only on the first solved frame, so the +5 points and the Deactive
			// status are written once.
			if(anim_start){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB ("bugtong.db");	
				
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				// Deactive marks this riddle solved; rand and the skip script pass over such ids.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				chkBgtNum ();
				Invoke ("anim1", 1);			
			}

			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			if(audio_wrong)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[1].renderer.material.name.Substring(0, 9) != "empty_box"
			&& ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[3].renderer.material.name.Substring(0, 9) != "empty_box"
			&& ltr[4].renderer.material.name.Substring(0, 9) != "empty_box")
		{
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt19_ltr_click.counter = 0;
			
			 // A choice tile is shown again when its first letter matches a slot that still has
			 // its collider on. Hint-filled slots have it off and keep their letter.
			 for(int x = 0; x <= 7; x++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
						ltr_choices[x].renderer.enabled = true;
						ltr_choices[x].collider.enabled = true;
					}
				}
			}

			
			for(int x = 0; x<=4; x++)
			{
				if(ltr[x].collider.enabled == true)
				{
					ltr[x].renderer.material = empty_box;
				}
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}
	
	
	//ANIMATION OF COIN
	void anim1()
	{
		coins[0].animation.Play();
		Invoke ("anim2", 0.5f);
	}
	void anim2()
	{
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke ("anim3", 0.5f);
	}
	void anim3()
	{
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke ("anim4", 0.5f);
	}
	void anim4()
	{
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke ("anim5", 0.5f);
	}
	void anim5()
	{
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke ("anim6", 0.5f);	
	}
	void anim6()
	{
		Destroy(coins[4]);
		num_coin = num_coin + 5;
	}
	
	
	void OnApplicationPause () {	
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		// The coin total is saved from the displayed text, the value Update last showed.
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	void OnApplicationQuit () {	
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	
	//CHECK IF IS NEXT BUGTONG IS EXISTING OR NOT	
	void sunod(){
		// rand sets bugtong_nxt before the lookup; a row is added only if that riddle has none,
		// starting it with this riddle's time left.
		rand ();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList table = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		
		if (table.Count < 1) {
			db.BasicQuery ("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB ();		
		} else {
			db.CloseDB ();
		}
	}
	
	//CHECK IF IS NEXT BUGTONG HAS BEEN PLAYED OR NOT	
	void rand(){
		// Random.Range on ints excludes the maximum, so ids run from 1 to bgtLast - 1. The current
		// id and solved ids trigger another draw.
		bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id){
			rand ();		
		}else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB ("bugtong.db");
			ArrayList table = db.SingleSelectWhereThree ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status","=","'Deactive'","bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			db.CloseDB();
			if(table.Count > 0){
				rand ();
			}
		}
	}

	//CHECK IF PATFORM IS FINISHED OR NOT	
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList table = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		
		
		// At 50 or more solved riddles BatoPik is loaded, and sunod still runs afterwards.
		if(table.Count >= 50){
			 Application.LoadLevel ("BatoPik");		
		}
		sunod();
	}
}
