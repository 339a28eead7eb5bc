using UnityEngine;
using System.Collections;

/// <summary>
/// Runs riddle 29 of level 1: loads the riddle, answer, coins and time, counts down, checks the
/// four tiles each frame and saves progress.
/// </summary>
public class bgt29 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	private string bugtong1;
	private string word1;
	private string ans;
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	
	//score_time grab
	public static string profile_id;
	public static int num_coin;
	
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	private bool timer_start = true;
	
	/// <summary>
	/// Time in seconds; it is replaced in Start by the time saved for this riddle.
	/// </summary>
	public static float myTimer = 350;
	
	//audio_wrong is to make sure that correct sound will not be repeatedly played as long as it is not null
	public static bool audio_wrong = true;
	private bool anim_start = true;
	
	//narrator audio, wrong and correct sound
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	//arrays of letter choices and tiles of 3/4 letter word
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	//container of 8 letter choices
	public GameObject[] ltr_choices = new GameObject[8];
	
	// Use this for initialization
	void Start () {
		//for android platform consistency of resolution
		Screen.SetResolution(480, 800, true);
		
		//font color setup
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 1; //set level
		bugtong_id = 29;
		
		//audio control
		if(profile_check.narr_audio)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		//DB processing
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		System.Collections.ArrayList bugtong_results = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 1 holds the riddle text, where "LINE" marks a line break, and column 2 holds the
		// answer.
		bugtong1 = bugtong_results[1].ToString(); //bugtong setup
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = bugtong_results[2].ToString(); //sagot
		
		//Hint and Remove function -- user's remaining coin count
		bugtong_results = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		// Column 3 of the active profile is its remaining coins and column 0 is its id.
		num_coin = int.Parse(bugtong_results[3].ToString());
		
		//to interact with profile_id of "player_profile" table
		profile_id = bugtong_results[0].ToString();
		
		//to interact with score/status of "level<x>_score" table
		bugtong_results = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 3 of the score row is the time left, so a paused riddle resumes where it stopped.
		myTimer = float.Parse(bugtong_results[3].ToString()); //score of the timer
		
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		//resetting of coin count display value
		txtCoins.text = num_coin.ToString();
		
		//audio control
		audio.volume = 0.5f; //background music should always play while on the level
		if (GameObject.Find("One shot audio") == false)
		{
			audio.volume = 0.5f;
		}
		
		//timer
		if(timer_start == true)
		{
			if (myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// On running out of time, the riddle time goes back to 350 and all coins are set to
			// zero.
			if (myTimer <= 0)
			{
				Application.LoadLevel("timesup");
				
				//insert data to "score<x>_time" set the status to "Deactive" for that bugtong_id
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")" );
				db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		
		// The guess is the first letter of each tile's material name, so letter materials must be
		// named starting with their letter.
		ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) + ltr[2].renderer.material.name.Substring(0, 1) + ltr[3].renderer.material.name.Substring(0, 1);
		

		if (ans == word1)
		{
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-007f, -6.589573e-007f, -0.5258341f), Time.time * 0.005f);
			
			timer_start = false;
			// anim_start is cleared further down this frame, so the points and the next riddle are
			// stored only once.
			if (anim_start == true)
			{
				//add points
					dbAccess db = GetComponent<dbAccess>();
					db.OpenDB("bugtong.db");
					// 5 coins are saved here, and anim6 adds the same 5 to the shown count after
					// the animation.
					db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"" );
					
					//updating the completed time and status of the correct answer
					//myTimer must be rounded before passed as a parameter, (ex: 349.0012 to 349 only) == to avoid non-uniformity of data
					db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")" );
					
					db.CloseDB();
				
				chkBgtNum();
				Invoke("anim1",1.0f); //for correct sound not repeatedly playing
			}
			conf[0].enableEmission = true; //for effect animation
			conf[1].enableEmission = true;//for effect animation
			conf[2].enableEmission = true;//for effect animation
			
			//correct sound
			if(audio_wrong == true)
			{
				audio.Stop(); //cut off the other sound with correct sound
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false; //for correct sound only
		}
		
		else //if user's guess is wrong
		{
			if (audio_wrong == true)
			{
				// The wrong sound and reset happen only when all four tiles are filled; a partial
				// answer is left as it is.
				if(ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" //prime condition is to detect if user's answer is full
				&& ltr[1].renderer.material.name.Substring(0, 9) != "empty_box"
				&& ltr[2].renderer.material.name.Substring(0, 9) != "empty_box"
				&& ltr[3].renderer.material.name.Substring(0, 9) != "empty_box")
				{
					AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
					bgt29_ltr_click.counter = 0;
					
					//answer is wrong then auto reset the game
					for (int i=0; i<=7; i++)
					{
						for (int s = 0; s <= ltr.Length - 1; s++)
						{
							if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
							{
								ltr_choices[i].renderer.enabled = true;
								ltr_choices[i].collider.enabled = true;
							}
						}
					}
					
					for (int i=0; i<=3; i++)
					{
						// Tiles filled by a hint have their collider off, so hinted letters stay
						// in place after the reset.
						if(ltr[i].collider.enabled == true) //prime condition is to detect collider enabled = taken slot for LTR choices
						{
							ltr[i].renderer.material = empty_box;
						}
					}
				}
			}
		}

		//Input.GetKeyDown(KeyCode.Escape) == to detect if "Back key" is pressed in Android devices
		//Application.LoadLevel(#NAME) == to redirect to contents
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// Plays the five coin animations one after another, half a second apart, then adds 5 to the
	/// shown coins.
	/// </summary>
	void anim1() {
		coins[0].animation.Play();
		Invoke("anim2", 0.5f); //to have avoid multiple coins be showed at the same time. To play,, the previous must be destroyed first
	}
	
	void anim2() {
		Destroy(coins[0]); //destroy the previous coin and play it's animation in 0.5s then destroy
		coins[1].animation.Play();
		Invoke("anim3", 0.5f);
	}
	
	void anim3() {
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4", 0.5f);
	}
	
	void anim4() {
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5", 0.5f);
	}
	
	void anim5() {
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6", 0.5f);
	}
	
	void anim6() {
		Destroy(coins[4]);
		num_coin = num_coin + 5;
	}
	
	//if app is replaced to multitask, insert icurrent remaining timer. ,to have a simulation that it is still playing even in background
	void OnApplicationPause() {
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")" );
		// The coins are saved from the shown text, which lags num_coin by up to one frame.
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	void OnApplicationQuit() {
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")" );
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	//for guessing "susunod"
	void sunod() {
		rand();
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		System.Collections.ArrayList bugtong_results = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString()); //score and status table of current level
		if(bugtong_results.Count < 1) //must to insert level, since inserted only on lvl_bugtong<x> Start
		{
				db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
					db.CloseDB();
		}
		else //for playing, NO CHANGE since set on bgt_<x> Start
		{
				db.CloseDB();
		}
	}
	
	/// <summary>
	/// Draws an id in [1, bgtLast) that is neither the current riddle nor already finished; it
	/// recurses forever if no such id exists.
	/// </summary>
	void rand() { //should not exceed the inputted and count_bugtong
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast); //randomize bugtong_nxt
		if (bugtong_nxt == bugtong_id ) //if bugtong_nxt is similar to the bugtong_id must re-randomize again
				{
					rand();
				}
		else {
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			System.Collections.ArrayList bugtong_results = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			//if bugtong_nxt already exist and already been played, re-randomize bugtong's id
			db.CloseDB();
			
			if (bugtong_results.Count > 0) 
			{
				rand();
			}
		}
	}
	
	void chkBgtNum() {
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			System.Collections.ArrayList bugtong_results = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
			db.CloseDB();
			
			//count bugtong
			if(bugtong_results.Count >= 50) {
				Application.LoadLevel("BatoPik");
			}
			
			sunod(); //if not straight execution of id
	}
}
