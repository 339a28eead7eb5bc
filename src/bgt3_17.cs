/*
 * Runs the same puzzle flow as bgt3_16, but for puzzle 17 with eight answer boxes. Start loads the
 * clue, answer, coins and saved time, and Update runs the countdown and builds the guess from the
 * first letter of each box's material. A match saves the score once and schedules the next puzzle
 * and the coin chain, while a full wrong guess hands back player-placed tiles. Its static fields
 * are separate from bgt3_16's, and the reset goes through bgt3_17_ltr_click.counter.
 */
using UnityEngine;
using System.Collections;

public class bgt3_17 : MonoBehaviour {

	public TextMesh txtBugtong1;
	public Material empty_box;
		
	string bugtong1;
	string word1;
	string ans;	
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds, txtSec;
	
	public GameObject correct_bg;
	
	/// <summary>
	/// These are static so companion scripts can read and change them, and they keep their values
	/// across scene loads for the rest of the run.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	bool timer_start = true;
	bool anim_start = true;
	
	/// <summary>
	/// 250 is only a default; Start overwrites it with this puzzle's saved time.
	/// </summary>
	public static float myTimer = 250.0f;
	/// <summary>
	/// Play-once flag for the correct sound; it is cleared after a correct guess and stays true
	/// through wrong guesses.
	/// </summary>
	public static bool audio_wrong = true;
	
	//Items
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	void Start ()
	{
		Screen.SetResolution(480, 800, true);
		
		level = 3;
		bugtong_id = 17;
		
		//Play narrator
		if (profile_check.narr_audio)
		AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		
		// Get Bugtong 
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList bugtong = new ArrayList();
		// Column 1 of the puzzle row holds the clue, with each LINE token becoming a newline.
		// Column 2 holds the answer, which must be eight characters to ever equal the guess.
		bugtong = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		
		bugtong1 = bugtong[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = bugtong[2].ToString();
		
		//Get User Profile
		bugtong = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		// Column 3 of the Active profile row is the coin balance; column 0 is the id used in this
		// class's own update queries.
		num_coin = int.Parse(bugtong[3].ToString());			
		profile_id = bugtong[0].ToString();
		
		// Get Scores
		bugtong = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Needs an existing score row for this profile and puzzle; without one the index lookup
		// throws.
		myTimer = float.Parse(bugtong[3].ToString());
		
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Load Profile Coins
		txtCoins.text = num_coin.ToString();
		
		// Set the volume of all sounds except count down voice
		if(!GameObject.Find("One shot audio"))
		audio.volume = 0.5f;
		// If Coundown started
		if(timer_start)
		{
			// Countdown
			if (myTimer > 0.0f)
			{
				// Frame time is subtracted only while positive; the display rounds, so 0.4 s left
				// already shows 0.
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString ("F0");
			}
		
			// If Time's Up
			if (myTimer <= 0.0f)
			{
				// Time-out: the new scene is requested first, then the stored time goes back to
				// 250 and the remaining points are taken from the levelscore2 column.
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (250) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		
		// Check Letters
		ans = ltr[0].renderer.material.name.Substring(0,1) +""+
			ltr[1].renderer.material.name.Substring(0,1) +""+
			ltr[2].renderer.material.name.Substring(0,1) +""+
			ltr[3].renderer.material.name.Substring(0,1) +""+
			ltr[4].renderer.material.name.Substring(0,1) +""+
			ltr[5].renderer.material.name.Substring(0,1) +""+
			ltr[6].renderer.material.name.Substring(0,1) +""+
			ltr[7].renderer.material.name.Substring(0,1);
		
		// If Correct
		if (ans == word1){
			//Show Correct
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325E-07f, 
				-6.589573E-07f, -0.5258341f), (Time.time * 0.005f));
			
			// Stop Timer
			timer_start = false;
			
			//Coins
			if (anim_start){
				// Guarded by anim_start, so these writes, the next-puzzle pick and the coin chain
				// happen once per scene even though the match holds every frame.
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id +"");
				// The Deactive status written here is what chkBgtNum counts and what rand avoids
				// picking.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				
				chkBgtNum();
				
				// Coin chain timing: 1 s until anim1, then 0.5 s per step, so anim6 credits
				// num_coin 3.5 s after the match.
				Invoke ("anim1", 1);
			}
			
			//Play Confetti
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// Stops this object's own AudioSource, then plays the correct sound once.
			if (audio_wrong){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;}
			
			anim_start = false;
		}else if (audio_wrong && 
			ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[5].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[6].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[7].renderer.material.name.Substring(0,9) != "empty_box"){
			//Play when is wrong
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			
			//Reset
			bgt3_17_ltr_click.counter=0;
			for (int i = 0; i<=7; i++){
			for (int s = 0; s <= ltr.Length - 1; s++){
			// All eight choices are checked against every player-filled box, meaning every box
			// whose collider is still on. A choice is restored when its first letter equals a
			// box's, so duplicates of a letter can all return.
			if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)){
			ltr_choices[i].renderer.enabled = true;
			ltr_choices[i].collider.enabled = true;}}}
			
			//Erase Letters
			for(int i = 0; i<=7;i++){
				// With eight boxes this loop runs to index 7; boxes locked by a hint keep their
				// letter.
				if (ltr[i].collider.enabled)
				ltr[i].renderer.material = empty_box;
			}
		}
		
		// Escape leads back to the main scene.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
		
	} // update
	
	/// <summary>
	/// Coins animate one at a time: each step destroys the previous coin and plays the next, ending
	/// in anim6.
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
		// Adds the reward to the in-memory count after the database has already received it.
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Persists the rounded remaining time and the coin text shown on screen when the app is
	/// paused.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();	
	}
	
	void OnApplicationQuit()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();	
		
	}
	
	/// <summary>
	/// Inserts the next puzzle's row only when the user has none, so an existing row, finished or
	/// not, is left unchanged. A new row takes the time left on this puzzle.
	/// </summary>
	void sunod(){
		// Get Next Bugtong
		rand();
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		 ArrayList user_choice = new ArrayList();
		 user_choice = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		 
		 if (user_choice.Count<1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+
			              profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			              
			  db.CloseDB();             
		}else db.CloseDB();
	}
	/// <summary>
	/// The draw range is 1 to bgtLast minus one, because the int overload excludes the maximum. It
	/// repeats until the id is neither this puzzle's nor already Deactive for this user.
	/// </summary>
	void rand(){
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		
		if (bugtong_nxt == bugtong_id){
			rand();
		}else {
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList user_choice = new ArrayList();
			
			user_choice = db.SingleSelectWhereThree("level"+level+"_score","*",
			                                              "profile_id","=",profile_check.user_id.ToString(),
			                                              "score"+level+"_status","=","'Deactive'",
			                                              "bugtong"+level+"_id","=",bugtong_nxt.ToString());
			                                              
			db.CloseDB(); 
		  if (user_choice.Count>0){
			rand();
		  }
		}
		
	}
	/// <summary>
	/// Reaching 50 Deactive rows requests the ClickTimes scene, but sunod still registers a next
	/// puzzle in the same call.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		 ArrayList user_choice = new ArrayList();
		 user_choice = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		 			              
		  db.CloseDB();  
		  
		  if (user_choice.Count>=50){
		  	Application.LoadLevel("ClickTimes");
		  }
		  sunod();
	}
} //bgt3_17
