/*
 * Runs one riddle screen: it loads the riddle, its answer and the active profile from the
 * SQLite-style database, counts down a timer, and checks the five letter slots every frame. A
 * correct answer awards points once, marks the riddle solved, picks the next unsolved riddle and
 * plays a chained coin animation. A full but wrong answer returns the unlocked letters to their
 * choice tiles. The static fields are shared with the hint, letter, skip and next-button scripts
 * for this riddle, which read and change the coin balance, level and ids.
 */
using UnityEngine;
using System.Collections;

public class bgt3_24 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	private string bugtong1;
	private string word1;
	private string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds, txtSec;
	/// <summary>
	/// Answer slots, in order; the first character of each slot's material name is its letter.
	/// </summary>
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public GameObject correct_bg;
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// Letter tiles the player picks from; a tile is hidden while its letter sits in a slot.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	static public int bugtong_nxt;
	public static int level;
	
	bool timer_start = true, anim_start = true;
	/// <summary>
	/// Seconds left. Start replaces it with the value stored in the score row, so 250 is only the
	/// value before that load.
	/// </summary>
	public static float myTimer = 250;
	
	public AudioClip narrator, wrong, correct;
	/// <summary>
	/// Re-armed by the letter-retrieve and next scripts; false after the correct sound plays, which
	/// also stops the wrong-answer check from running.
	/// </summary>
	public static bool audio_wrong = true;
	
	void Start () {
		Screen.SetResolution(480, 800, true);
		level = 3;
		bugtong_id = 24;
		
		if(profile_check.narr_audio == true)
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		// Column 1 of the riddle row is the riddle text, where the marker LINE stands for a line
		// break; column 2 is the answer word.
		ArrayList welcome = db.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
		bugtong1 = welcome[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		
		word1 = welcome[2].ToString();

		// Only the first row with status Active is used; column 0 is its id and column 3 its coin
		// balance.
		welcome = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(welcome[3].ToString());
		
		profile_id= welcome[0].ToString();
		
		// Column 3 of this profile's score row for this riddle is the saved remaining time, so the
		// countdown resumes where it stopped.
		welcome = db.SingleSelectWhereTwo("level" + level + "_score", "*","profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(welcome[3].ToString());
		
		db.CloseDB ();
	}
	
	void Update () {
		txtCoins.text = num_coin.ToString();
		
		if(!GameObject.Find("One shot audio"))
			audio.volume = 0.5f;
		
		if(timer_start == true){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				// F0 rounds to whole seconds, so 249.6 seconds still shows 250.
				txtSeconds.text = myTimer.ToString("F0");
			}
			if(myTimer <= 0){
				// When time runs out, the stored time for this riddle is set back to 250 before
				// leaving for the time-up screen.
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");	
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = (250) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = " + profile_id);
				db.CloseDB ();	
			}
		}
		
		// Builds the current guess from the slots; an empty slot's material starts with
		// "empty_box", so it adds an e.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + 
			  ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) +
			  ltr[4].renderer.material.name.Substring(0,1);
		
		if(ans == word1){
			// The lerp factor grows with Time.time, so each frame moves the banner further toward
			// its target until it arrives.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3 (-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			
			// anim_start is cleared below, so the points, the solved mark and the coin animation
			// run only on the first frame of a correct answer.
			if(anim_start == true)
			{
				dbAccess db = GetComponent<dbAccess>();	
				db.OpenDB("bugtong.db");
				// Adds 5 to both total and remaining points in the database; anim6 later adds the
				// same 5 to the in-memory balance.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				// Saves the time left and marks the riddle Deactive, which is how solved riddles
				// are counted and excluded from random picks.
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.CloseDB ();
				
				// Chooses and registers the next riddle now so the next-button script can load it
				// from bugtong_nxt.
				chkBgtNum ();
				
				Invoke("anim1", 1);	
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			if(audio_wrong == true){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false;
		}
		
		else if(audio_wrong == true){
			// Runs only when all five slots hold a letter and the guess did not match.
			if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box"){
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				bgt3_24_ltr_click.counter = 0;
				
				for(int y = 0; y <= 7; y++){
					for(int s = 0; s <= ltr.Length - 1; s++) {
						// A slot with its collider on holds a picked letter; hint letters have the
						// collider off, so they stay and their tiles stay hidden.
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[y].renderer.material.name.Substring(0,1)) {
							ltr_choices[y].renderer.enabled = true;
							ltr_choices[y].collider.enabled = true;
						}
					}
				}
				
				// Clears only the unlocked slots, which also keeps this branch from firing again
				// on the next frame.
				for(int x = 0; x <= 4; x++){
					if(ltr[x].collider.enabled == true)
						ltr[x].renderer.material = empty_box;
				}
			}
		}
	
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("main");
	}
	
	/// <summary>
	/// Starts a timed chain: anim1 at 1 s, then every 0.5 s, each step destroying the previous coin
	/// and playing the next, until anim6 at 3.5 s removes the last one.
	/// </summary>
	void anim1 ()
	{
		coins[0].animation.Play();
	
		Invoke("anim2", 0.5f);	
	}
	void anim2 ()
	{
		Destroy(coins[0]);
		coins[1].animation.Play();
	
		Invoke("anim3", 0.5f);	
	}
	void anim3 ()
	{
		Destroy(coins[1]);
		coins[2].animation.Play();
	
		Invoke("anim4", 0.5f);	
	}
	void anim4 ()
	{
		Destroy(coins[2]);
		coins[3].animation.Play();
	
		Invoke("anim5", 0.5f);	
	}
	void anim5 ()
	{
		Destroy(coins[3]);
		coins[4].animation.Play();
	
		Invoke("anim6", 0.5f);	
	}
	void anim6 ()
	{
		Destroy(coins[4]);
		// Updates the shown balance only after the animation ends.
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Saves the remaining time and the displayed coin count so a paused session resumes with them.
	/// </summary>
	void OnApplicationPause ()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");	
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text.ToString () + " where profile_id = " + profile_id + "");
		db.CloseDB ();
	}
	
	void OnApplicationQuit ()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");	
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text.ToString () + " where profile_id = " + profile_id + "");
		db.CloseDB ();
	}
	
	/// <summary>
	/// Creates an Active score row for the chosen next riddle, starting from the time left now,
	/// unless a row for it already exists.
	/// </summary>
	void sunod ()
	{
		rand ();
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList chkBgt = db.SingleSelectWhereTwo ("level" + level + "_score", "*","profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString());

		if(chkBgt.Count < 1){
			db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values("+profile_check.user_id+", "+ bugtong_nxt +", '" + myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB ();	
		}
		else{
			db.CloseDB ();		
		}
	}
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so picks fall in 1 to bgtLast minus 1; the
	/// current riddle and riddles already marked Deactive for this user are rerolled.
	/// </summary>
	void rand ()
	{
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id){
			rand ();
		}
		else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList chkBgt = db.SingleSelectWhereThree ("level" + level + "_score", "*","profile_id", "=", profile_check.user_id.ToString(),"score"+ level + "_status", "=", "'Deactive'", "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
			db.CloseDB ();		
			
			if(chkBgt.Count > 0)
				rand ();
		}
	}
	
	void chkBgtNum ()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// Counts this user's solved riddles at this level; 50 or more sends the player to the
		// ClickTimes screen.
		ArrayList bgtNum = db.SingleSelectWhereTwo ("level" + level + "_score", "*","profile_id", "=", profile_check.user_id.ToString(),"score" + level + "_status", "=", "'Deactive'");
		db.CloseDB ();
		
		if(bgtNum.Count >= 50){
			Application.LoadLevel("ClickTimes");	
		}
		
		sunod ();
	}
}
