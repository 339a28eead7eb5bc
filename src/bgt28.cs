/*
 * Runs one letter-slot puzzle scene with six slots and puzzle id 28. Start reads the puzzle text,
 * answer, active profile coins and saved remaining time from bugtong.db. Update counts the time
 * down and compares the slot letters with the answer each frame. A solve records points and the
 * Deactive status once, chooses the next puzzle and animates five coins; a full wrong board
 * returns the player-placed letters. Its static fields are shared with its hint scripts and
 * bgt28_ltr_click, and pause or quit saves the time and shown coin count.
 */
using UnityEngine;
using System.Collections;

public class bgt28 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	private string bugtong1;
	private string word1;
	private string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	/// <summary>
	/// Six answer slots. A slot's letter is the first character of its material name, and empty
	/// slots use a material starting with empty_box.
	/// </summary>
	public GameObject [] ltr = new GameObject[6];

	//for coins animation
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject correct_bg;
	//for buttons
	public GameObject[] ltr_choices = new GameObject[8]; 

	//database
	public static string profile_id;
	/// <summary>
	/// Start fills profile_id and num_coin from the active profile row; num_coin is the shown count
	/// that the hint scripts spend.
	/// </summary>
	public static int num_coin;
	public static int bugtong_id;
	/// <summary>
	/// Set by rand after a solve to a puzzle id other than 28 that the user has not solved.
	/// </summary>
	public static int bugtong_nxt;
	public static int level;
	
	//for timer
	public static float myTimer = 350;
	/// <summary>
	/// Cleared on a solve so the countdown freezes.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// Cleared at the end of the first solved frame, so the solve's writes and animation run once.
	/// </summary>
	private bool anim_start = true;
	/// <summary>
	/// Gates both answer sounds; the correct sound clears it.
	/// </summary>
	public static bool audio_wrong = true;
	//for sounds
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	void Start () {
		Screen.SetResolution(480,800,true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 1;
		bugtong_id = 28;
		if(profile_check.narr_audio)
		AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position);
		//START DATABASE
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		ArrayList from_table = new ArrayList();
		
		// With level 1 and id 28 this queries level1_bugtong on bugtong1_id. Column 1 is the text
		// and column 2 the six-letter answer.
		from_table = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString()); 
		
		bugtong1 = from_table[1].ToString ();
		// LINE markers become line breaks in the TextMesh.
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
	
		word1 = from_table[2].ToString ();
		
		//retrieve num_coin from player_profile
		from_table = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'"); 
		// Column 3 must be an integer string or int.Parse throws; column 0 is the profile id.
		num_coin = int.Parse (from_table[3].ToString ());
		profile_id = from_table[0].ToString();
		
		//retrieve myTimer from player_score
		from_table = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString ()); 
		
		// The saved remaining seconds replace the 350 default, so time carries over between
		// visits.
		myTimer = float.Parse (from_table[3].ToString ());
		db.CloseDB();
		//end DATABASE
	}
	
	void Update () {
		txtCoins.text = num_coin.ToString ();
		this.audio.volume = 0.5f; //for bg music
		if (!GameObject.Find ("One shot audio")){
			this.audio.volume = 0.5f; //for bg music
		}
		
		//for the timer
		if(timer_start == true){ 
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime; 
				// F0 rounds to whole seconds, so 0.4 remaining shows as 0.
				txtSeconds.text = myTimer.ToString ("F0");
			}
			
			if(myTimer <= 0)			
			{
				// When time runs out, the stored time is reset to 350 and the profile's remaining
				// points to 0.
				Application.LoadLevel("timesup"); 
				//DBACCESS TIME
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = ("+350+") where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")"); 
				db.BasicQuery("update player_profile set profile_remain_points = ("+0+") where profile_id = "+profile_id);
				//END 
				db.CloseDB();
			}
		}
		
		// Example: slots whose materials start with S, A, P, A, T, O give SAPATO, which must equal
		// word1 exactly.
		ans = (ltr[0].renderer.material.name).Substring(0,1) + (ltr[1].renderer.material.name).Substring(0,1) + (ltr[2].renderer.material.name).Substring(0,1) + (ltr[3].renderer.material.name).Substring(0,1) + (ltr[4].renderer.material.name).Substring(0,1) + (ltr[5].renderer.material.name).Substring(0,1);
		
		if(ans == word1)
		{
			// Vector3.Lerp clamps its factor at 1. At Time.time 100 s the factor is 0.5, so each
			// frame halves the remaining distance.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325e-007f,-6.589573e-007f,-0.5258341f),Time.time * 0.005f);	
			timer_start = false;
			
			
			//for updating values in database
			if(anim_start == true){
				//ADD COINS
				dbAccess db = GetComponent<dbAccess>();
				// The points are added in the database immediately; the displayed num_coin catches
				// up in anim6.
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+""); 
				// Marking the puzzle Deactive makes rand, skip and chkBgtNum treat it as solved.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")"); 
				db.CloseDB();
				// Runs after the Deactive update, so this puzzle is counted.
				chkBgtNum();
				// 1 s delay plus five 0.5 s steps means the coins are added 3.5 s after the solve.
				Invoke ("anim1", 1.0f);
			}
			
			//for the confetti animation
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			
			//for audio
			if(audio_wrong == true)
			{
				this.audio.Stop (); //for the bgm
				// The music stops and the correct sound plays only on the first solved frame while
				// the flag is set.
				AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false;
		}
		
		
		//audio wrong
		else if (audio_wrong == true && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box"){
			// Reached when the answer did not match and all six slots are filled; each slot
			// material name needs at least nine characters for Substring(0,9).
			AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
			bgt28_ltr_click.counter = 0;

			// Re-shows each of the eight choice buttons whose first letter sits in a slot that
			// still has its collider. Hint-filled slots have none, so their letters stay put.
			for(int a = 0;a <= 7;a ++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[a].renderer.material.name.Substring(0,1)) {
						ltr_choices[a].renderer.enabled = true;
						ltr_choices[a].collider.enabled = true;
					}
				}
			}
			
			// Clears only the player-placed slots, after their letters were read above.
			for(int a = 0; a <= 5; a++){
				if(ltr[a].collider.enabled == true)
				ltr[a].renderer.material = empty_box;
			}

		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("main");
	}
	
	/// <summary>
	/// anim1 to anim6 chain through Invoke, each destroying the previous coin and playing the next;
	/// anim6 adds 5 to num_coin.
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
		num_coin += 5;
	}
	/// <summary>
	/// Saves the remaining whole seconds and, as remaining points, the coin text currently on
	/// screen.
	/// </summary>
	void OnApplicationPause ()
	{
		dbAccess db = (dbAccess) GetComponent ("dbAccess");
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")"); 
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB ();
	}
	
	/// <summary>
	/// Repeats the pause writes when the app quits.
	/// </summary>
	void OnApplicationQuit ()
	{
		dbAccess db = (dbAccess) GetComponent ("dbAccess");
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")"); 
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB ();
	}

	/// <summary>
	/// Chooses the next puzzle via rand and inserts an Active score row for it with the current
	/// remaining time, unless this user already has one.
	/// </summary>
	void sunod(){
		rand ();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList chk_table = new ArrayList();
		chk_table = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString ());	
		
		if (chk_table.Count < 1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		}
		else {
			db.CloseDB();
		}
	}

	void rand(){
		// Integer Random.Range excludes its upper bound: with bgtLast 60, ids run from 1 to 59.
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		// Keeps redrawing until the id is not 28 and has no Deactive row for this user.
		if (bugtong_nxt == bugtong_id){
			rand();
		}
		else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList chk_table = new ArrayList();
			chk_table = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString ());	
			db.CloseDB();
			if (chk_table.Count > 0)
				rand();
		}
	}

	/// <summary>
	/// Requests the BatoPik scene once this user has 50 or more Deactive rows, then still calls
	/// sunod.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList chk_table = new ArrayList();
		chk_table = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");	
		db.CloseDB();
		if (chk_table.Count >= 50){
			Application.LoadLevel("BatoPik");
		}
		sunod();
	}

}
