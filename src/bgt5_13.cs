using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;
using System;

/// <summary>
/// Drives one riddle screen: loads the riddle and the player's coins and saved time, counts down,
/// compares the filled slots with the answer, and on a solve saves points and picks the next
/// unsolved riddle.
/// </summary>
public class bgt5_13 : MonoBehaviour
{
	//timer
	public static float myTimer = 150;    //to set timer

	public TextMesh txtBugtong1;  //to call GUI for bugtong
	
	public Material empty_box;    //to call box for empty

	//to start and stop timer
	private bool timer_start = true;
	
	//for animation
	private bool anim_start = true;
	
	//to call array of object for formation
	public GameObject[] ltr = new GameObject[7];
	
	//string
	private string bugtong1;
	private string word1;
	private string ans;
	
	//coins
	//coins text
	public TextMesh txtCoins;
	//seconds text
	public TextMesh txtSeconds;
	//sec text
	public TextMesh txtSec;
	
	//array of animated coin
	public GameObject[] coins = new GameObject[5];
	
	//to determine correct answer
	public GameObject correct_bg; //to call holder of correct answer
	
	//for checking if adding to database
	//sound play only once when adding
	public static bool audio_wrong = true;
	
	//confetti
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	/// <summary>
	/// Stored as the raw text of the profile column and pasted unquoted into SQL, so it must be
	/// numeric text.
	/// </summary>
	public static string profile_id;
	
	//controls the array of available choices
	public GameObject[] ltr_choices = new GameObject[8];
	
	//get num coin
	public static int num_coin;
	
	//for linking to next bugtong
	public static int bugtong_id; //stores the bugtong number
	/// <summary>
	/// Chosen by rand before the next button loads the scene named from it, so that button must not
	/// be pressed before a solve.
	/// </summary>
	public static int bugtong_nxt; //stores the next bugtong number
	
	//more audio
	public AudioClip narrator;
	//auido for wrong word
	public AudioClip wrong;
	//auido for correct word
	public AudioClip correct;
	
	/// <summary>
	/// Static and set in Start; the helper scripts build table and scene names from it, so this
	/// script's Start must run before theirs act.
	/// </summary>
	public static int level; //level for this bugtong
	
	/// <summary>
	/// Every index read here assumes each query returns a row: a missing riddle, no Active profile,
	/// or no score row for this riddle throws out of Start.
	/// </summary>
	void Start()
	{
		//to change resolution
		Screen.SetResolution(480, 800, true);
		
		txtCoins.renderer.material.color = Color.black;
		
		txtSeconds.renderer.material.color = Color.black;
		
		txtSec.renderer.material.color = Color.black;

		level = 5;
		bugtong_id = 13;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);	
		}
		
		//to access and get data from database for bugtong text
		dbAccess dbAcc = GetComponent<dbAccess>();
		dbAcc.OpenDB("bugtong.db");
		//query to get bugtong data
		ArrayList bgtsArr = dbAcc.SingleSelectWhere("level"+level+"_bugtong","*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		//reference for bugtong1
		bugtong1 = bgtsArr[1].ToString();
		
		// The stored riddle text marks line breaks with the token LINE.
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		
		//get data containing word for bugtong1
		//this is the word to be formed
		word1 = bgtsArr[2].ToString();	
		
		//query to get coins
		bgtsArr = dbAcc.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		//coin from database
		num_coin = int.Parse(bgtsArr[3].ToString());
		
		//get profile id
		profile_id = bgtsArr[0].ToString();
		
		//query to get time score
		bgtsArr = dbAcc.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id, "bugtong"+level+"_id","=",bugtong_id.ToString());
		//get score from DB
		myTimer = float.Parse(bgtsArr[3].ToString());
		
		//close connection
		dbAcc.CloseDB();
	}
	
	void Update()
	{
		//to update the coins text
		txtCoins.text = num_coin.ToString();
		
		//adjust main audio when no sound effect audio is playing
		if(!GameObject.Find("One shot audio"))
		{
			// Unity names the temporary object made by PlayClipAtPoint "One shot audio"; the music
			// is reset to half volume once no such clip is left.
			audio.volume = 0.5f;
		}
		
		//timer
		if(timer_start)
		{
			//to count down
			if(myTimer > 0)
			{
				// Runs only while the count is positive, so the shown time never drops below zero.
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			//to determine if seconds is 0
			if(myTimer <= 0)
			{
				// LoadLevel takes effect at the end of the frame, so the writes below still run in
				// this frame.
				Application.LoadLevel("timesup");
				dbAccess dbAcc = GetComponent<dbAccess>();
				dbAcc.OpenDB("bugtong.db");
				//update time
				dbAcc.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) " +
				                 "where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				//if time is up reset remaining points to the level score
				dbAcc.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
				// This branch runs every frame the timer is at or below zero until the scene
				// changes, so the writes may repeat.
				dbAcc.CloseDB();
			}
		}
		
		//to get sample output for the characters as string
		//format char1 char2 char3 and so on... e.g. "kandila" - ka/n/a/n/d/i/la (original) = "i...k...a...".	
		ans =   ltr[0].renderer.material.name.Substring(0, 1)+
				ltr[1].renderer.material.name.Substring(0, 1)+
				ltr[2].renderer.material.name.Substring(0, 1)+
				ltr[3].renderer.material.name.Substring(0, 1)+
				ltr[4].renderer.material.name.Substring(0, 1)+
				ltr[5].renderer.material.name.Substring(0, 1)+
				ltr[6].renderer.material.name.Substring(0, 1);
		
		// Each slot's material name starts with its letter, so the first character of all seven
		// slots makes the guess; an empty slot adds "e".
		if(ans == word1)
		{
			//correct_bg position to give animation
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, 
				                                                     //destination - not in original position
				                                                     new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), 
				                                                     Time.time * 0.005f);
			//timer stop
			timer_start = false;
			
			//add to score in database
			if(anim_start){
				//to connect to DB
				dbAccess dbAcc = GetComponent<dbAccess>();
				// Guarded by anim_start so points, time and status are written only once per
				// solve.
				dbAcc.OpenDB("bugtong.db");
				//dagdag 5 points
				dbAcc.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				// Marking the row Deactive is what rand, skip and chkBgtNum use to treat the
				// riddle as solved.
				dbAcc.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		
				//to close DB connection
				dbAcc.CloseDB();
				
				//check bgtong number, check is it is not actually 50 if not then let go
				chkBgtNum();
				
				//remove coin container first then itetrate adding new coin every 0.5 sec
				Invoke("anim1", 1);	
			}
			
			//to call confetti
			conf[0].enableEmission = true;
			// Left on every frame while solved; turning emission on again has no further effect.
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			//audio for correct answer
			if(audio_wrong){
				audio.Stop();	
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				// Cleared so the correct clip plays once; the retrieve script sets it again when a
				// letter is taken out.
				audio_wrong = false;
			}
			//to stop adding to database
			anim_start = false;
		}
		else if(audio_wrong)
		{
			//audio for wrong answer
			if(ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[3].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[4].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[5].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[6].renderer.material.name.Substring(0, 9) != "empty_box")
			{
				//to play wrong audio
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				
				bgt5_13_ltr_click.counter = 0;
				//to automate displaying new hints
				for(int i = 0; i <= ltr_choices.Length-1; i++)
				{
					// Wrong full answer: every placed choice is shown again, and slots filled by a hint
					// keep their letter because their collider was turned off.
					for(int s = 0; s <= ltr.Length - 1; s++) {
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					}
				}
				
				//set to empty box
				for(int i = 0; i <= ltr.Length-1; i++){
					
					// Only slots with colliders still on are cleared, so hinted letters stay.
					if(ltr[i].collider.enabled){
						ltr[i].renderer.material = empty_box;
					}
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Leaves without saving the current time here; OnApplicationPause and
			// OnApplicationQuit cover only app events.
			Application.LoadLevel("main");	
		}
	}
	
	/// <summary>
	/// Chain of five coin animations 0.5 s apart after a 1 s start; with anim6 the five coins show
	/// about 3 s after the solve.
	/// </summary>
	void anim1(){
		//start animation
		coins[0].animation.Play();
		//after 0.5sec then blast
		Invoke("anim2", 0.5f);
	}
	
	void anim2(){
		// Each step destroys the coin played in the step before, so a second run of the chain
		// would touch destroyed objects.
		Destroy(coins[0]);
		//start animation
		coins[1].animation.Play();
		//after 0.5sec then blast
		Invoke("anim3", 0.5f);
	}
	
	void anim3(){
		Destroy(coins[1]);
		//start animation
		coins[2].animation.Play();
		//after 0.5sec then blast
		Invoke("anim4", 0.5f);
	}
	
	void anim4(){
		Destroy(coins[2]);
		//start animation
		coins[3].animation.Play();
		//after 0.5sec then blast
		Invoke("anim5", 0.5f);
	}
	
	void anim5(){
		Destroy(coins[3]);
		//start animation
		coins[4].animation.Play();
		//after 0.5sec then blast
		Invoke("anim6", 0.5f);
	}
	
	/// <summary>
	/// Adds only to the in-memory count; the database already got +5 when the solve was saved.
	/// </summary>
	void anim6(){
		//remove coin container
		Destroy(coins[4]);
		
		//update num coin
		num_coin += 5;
	}
	
	/// <summary>
	/// Saves the rounded time, e.g. 87.6 s is stored as '88', and writes coins from the on-screen
	/// text, which Update keeps equal to num_coin.
	/// </summary>
	void OnApplicationPause(){
		//to connect database
		dbAccess dbAcc = GetComponent<dbAccess>();
		dbAcc.OpenDB("bugtong.db");
		//update level score table
		dbAcc.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' " +
		                 "where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		
		//update num coin in DB
		dbAcc.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		
		//to close DB connection
		dbAcc.CloseDB();
	}
	
	/// <summary>
	/// Same save as on pause, so leaving the app keeps the remaining time and coins.
	/// </summary>
	void OnApplicationQuit(){
		//to connect database
		dbAccess dbAcc = GetComponent<dbAccess>();
		dbAcc.OpenDB("bugtong.db");
		//update level score table
		dbAcc.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' " +
		                 "where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		
		//update num coin in DB
		dbAcc.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		
		//to close DB connection
		dbAcc.CloseDB();
	}
	
	/// <summary>
	/// Makes sure the next riddle has a score row with status Active, using the current remaining
	/// time as its time; an existing row is left unchanged.
	/// </summary>
	void sunod(){
		//call function to get what bugtong to go next
		rand();
		
		//add to database
		//to connect database
		dbAccess dbAcc = GetComponent<dbAccess>();
		dbAcc.OpenDB("bugtong.db");
		
		// Queries by profile_check.user_id, while other queries use profile_id from the Active
		// profile row; both must name the same profile.
		ArrayList bgtsArr = dbAcc.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(), "bugtong"+level+"_id","=",bugtong_nxt.ToString());
		//to determine if same bugtong is still not in the score table
		if(bgtsArr.Count < 1)
		{
			//insert to database score table
			dbAcc.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)" +
		            	"values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
		
			//to close DB connection
			dbAcc.CloseDB();
		}
		else
		{
			//to close DB connection
			dbAcc.CloseDB();
		}
	}
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so picks run from 1 to bgtLast - 1; it
	/// retries by recursion, so if every riddle but this one is solved it never stops.
	/// </summary>
	void rand(){
		//get random number
		bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast); //refers to the bugtong row in the database
		
		//call this function again if random number is same to bugtong number
		if(bugtong_nxt == bugtong_id){
			rand();
		}
		else{
			//to connect database
			dbAccess dbAcc = GetComponent<dbAccess>();
			dbAcc.OpenDB("bugtong.db");
			//checker if bugtong is already_done
			ArrayList bgtsArr = dbAcc.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id","=",bugtong_nxt.ToString());
			//to close DB connection
			dbAcc.CloseDB();
		
			//call function to get another bugtong number because this bugtong is already_done
			if(bgtsArr.Count > 0){
				rand();
			}
		}
	}
	
	/// <summary>
	/// At 50 or more solved riddles the Finish scene is requested, but sunod still runs because
	/// LoadLevel only takes effect later.
	/// </summary>
	void chkBgtNum(){
		//to connect database
		dbAccess dbAcc = GetComponent<dbAccess>();
		dbAcc.OpenDB("bugtong.db");
		
		//count num of level records under this profile
		ArrayList bgtsArr = dbAcc.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'");
		
		//to close DB connection
		dbAcc.CloseDB();
		
		//if table record is 50 stop level
		if(bgtsArr.Count >= 50){
			// The scene change happens at frame end, so the code below still picks and inserts the
			// next riddle.
			Application.LoadLevel("Finish");
		}
		
		//call susunod nxt btn
		sunod();
	}
	
}
