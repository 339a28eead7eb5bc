/*
 * Runs one fill-in-the-letters puzzle scene. Start reads the clue text, the target word, the
 * active profile's coins and the saved remaining time from bugtong.db. Update then counts the time
 * down, builds a guess from the first letter of each box's material name and compares it with the
 * word. A correct guess stops the clock, saves the score once, picks and registers the next puzzle
 * through chkBgtNum, sunod and rand, and starts the anim1 to anim6 coin chain. A full wrong guess
 * returns the player's tiles and empties their boxes.
 */
using UnityEngine;
using System.Collections;

public class bgt3_16 : MonoBehaviour {

	public TextMesh txtBugtong1;
	public Material empty_box;
		
	string bugtong1;
	string word1;
	string ans;	
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds, txtSec;
	
	public GameObject correct_bg;
	
	/// <summary>
	/// These are static, so the hint, skip and next-puzzle scripts read and change them without a
	/// reference to this component, and the values persist across scene loads.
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
	/// The 250 is only the initial value; Start replaces it with the time stored in the score row,
	/// so a puzzle resumes with whatever time was left.
	/// </summary>
	public static float myTimer = 250.0f;
	/// <summary>
	/// True while the correct sound may still play; it is set false after the correct sound, and
	/// set true again by tile retrieval and by the next-puzzle button.
	/// </summary>
	public static bool audio_wrong = true;
	
	//Items
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	void Start ()
	{
		Screen.SetResolution(480, 800, true);
		
		level = 3;
		bugtong_id = 16;
		
		//Play narrator
		if (profile_check.narr_audio)
		AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		
		// Get Bugtong 
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList bugtong = new ArrayList();
		// In the puzzle row, index 1 is the clue text and index 2 is the answer; the clue's LINE
		// markers become line breaks.
		bugtong = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		
		bugtong1 = bugtong[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = bugtong[2].ToString();
		
		//Get User Profile
		bugtong = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		// Index 3 of the Active profile row is the coin count. Index 0 is the id that Update,
		// OnApplicationPause and OnApplicationQuit use in their queries.
		num_coin = int.Parse(bugtong[3].ToString());			
		profile_id = bugtong[0].ToString();
		
		// Get Scores
		bugtong = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Index 3 of this puzzle's score row is the saved time. Indexing throws if no row matched,
		// so a score row must exist before this scene loads.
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
				// Subtracts real frame time, so the count follows seconds rather than frames. F0
				// rounds for display, so 12.6 shows as 13.
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString ("F0");
			}
		
			// If Time's Up
			if (myTimer <= 0.0f)
			{
				// The queries below still run in this same call after the timesup scene is
				// requested. They reset the stored time and set the remaining points from the
				// levelscore2 column.
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				// Resets this puzzle's stored time to 250, the same value as the field's initial
				// count.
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
			ltr[6].renderer.material.name.Substring(0,1);
		
		// If Correct
		if (ans == word1){
			//Show Correct
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325E-07f, 
				-6.589573E-07f, -0.5258341f), (Time.time * 0.005f));
			
			// Stop Timer
			timer_start = false;
			
			//Coins
			if (anim_start){
				// Runs only on the first frame the guess matches, because anim_start is cleared at
				// the end of the branch. Without it, the 5 points and the status change would be
				// written every frame.
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				// Both point totals gain 5 in the database now, while num_coin in memory gains its
				// 5 only when anim6 runs.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id +"");
				// Marks this puzzle Deactive with the remaining whole seconds; rand and chkBgtNum
				// both look for Deactive rows.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				
				// Counts finished puzzles and registers the next one before the coin animation
				// begins.
				chkBgtNum();
				
				// anim1 fires after 1 s and each step schedules the next 0.5 s later, so anim6
				// adds the coins 3.5 s after the correct guess.
				Invoke ("anim1", 1);
			}
			
			//Play Confetti
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// Acts as a play-once guard: the correct sound plays on the first matching frame, and
			// not again until the flag is set back to true elsewhere.
			if (audio_wrong){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;}
			
			// Cleared after the first correct frame so the block above does not repeat; nothing in
			// this scene sets it true again.
			anim_start = false;
		}else if (audio_wrong && 
			ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[5].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[6].renderer.material.name.Substring(0,9) != "empty_box"){
			//Play when is wrong
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			
			//Reset
			bgt3_16_ltr_click.counter=0;
			// Tiles placed in the boxes the player filled come back.
			for (int i = 0; i<=7; i++){
			// A box whose collider is still enabled was filled by the player, since a hint
			// disables the box's collider. A choice comes back if its first letter matches any
			// such box; a box holding a g tile makes every choice whose material starts with g
			// visible and clickable again.
			for (int s = 0; s <= ltr.Length - 1; s++){
			if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)){
			ltr_choices[i].renderer.enabled = true;
			ltr_choices[i].collider.enabled = true;}}}
			
			//Erase Letters
			for(int i = 0; i<=6;i++){
				// Only player-filled boxes go back to empty_box, so hint letters survive into the
				// next attempt. This branch repeats each time all seven boxes are filled wrongly,
				// because it never clears audio_wrong.
				if (ltr[i].collider.enabled)
				ltr[i].renderer.material = empty_box;
			}
		}
		
		// On Android the back button also arrives as Escape; no progress is written before the
		// main scene loads.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
		
	} // update
	
	/// <summary>
	/// First of six steps chained by Invoke. Each later step destroys the previous coin object and
	/// plays the next coin's animation, so the five coins animate one after another.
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
		// The on-screen count changes here, because Update copies num_coin into txtCoins every
		// frame.
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Saves the remaining time as quoted whole seconds and the displayed coin text, which Update
	/// keeps equal to num_coin.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();	
	}
	
	/// <summary>
	/// Makes the same two writes as the pause handler, but when the application closes.
	/// </summary>
	void OnApplicationQuit()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();	
		
	}
	
	/// <summary>
	/// After rand picks an id, an Active row is inserted only if the user has none for it yet, and
	/// it carries the current time. Solving with 180 s left gives the next puzzle a row holding
	/// '180'. Rows here use profile_check.user_id, not the profile_id read in Start.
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
	/// Random.Range with int arguments excludes the upper bound, so with bgtLast 20 the draw is 1
	/// to 19. It draws again when the id is the current puzzle or the user already has a Deactive
	/// row for it.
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
	/// Counts this user's Deactive rows for the level. At 50 or more the ClickTimes scene is
	/// requested, and sunod still runs afterwards in the same call.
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
} //bgt3_16
