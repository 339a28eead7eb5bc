/*
 * Runs one timed five-letter puzzle. Start plays the narrator when enabled and loads the clue, the
 * answer and the saved time left through dbAccess. Update counts down, rebuilds the guess from the
 * slots each frame and handles a correct answer or a full wrong one. The static fields num_coin,
 * profile_id, level, bugtong_id, bugtong_nxt and audio_wrong are shared with the bgt15_* button
 * scripts. A correct answer pays 5 coins, reserves the next puzzle and runs a coin animation
 * chain; pausing or quitting saves the time and coins.
 */
using UnityEngine;
using System.Collections;
public class bgt15 : MonoBehaviour
{	
	
	/// <summary>
	/// Cleared on a correct answer, which freezes the countdown.
	/// </summary>
	private bool timer_start = true;
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	private string bugtong1;
	private string word1;

	/// <summary>
	/// True until the first correct frame; it keeps the reward and database work to one run.
	/// </summary>
	private bool anim_start = true;
	private string ans;

	public TextMesh txtCoins;
	/// <summary>
	/// Starting value only; Start overwrites it with the time saved for this profile and puzzle.
	/// </summary>
	public static float myTimer = 350;
	public TextMesh txtSeconds;
	
	public TextMesh txtSec;
	public GameObject correct_bg;

	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	public AudioClip narrator;
	public AudioClip wrong;
	/// <summary>
	/// Static across scene loads. It gates the single correct clip and the wrong-answer check, and
	/// the retrieve and next-button scripts set it back to true.
	/// </summary>
	public static bool audio_wrong = true;

	public AudioClip correct;

	/// <summary>
	/// Five answer slots. A slot's letter is the first character of its material name, and an empty
	/// slot's material name starts with "empty_box".
	/// </summary>
	public GameObject[] ltr 		= new GameObject[5];
	public GameObject[] coins 		= new GameObject[5];
	public ParticleSystem[] conf 	= new ParticleSystem[3];

	/// <summary>
	/// Eight choice buttons, matched against slot letters by the first character of their material
	/// names.
	/// </summary>
	public GameObject[] ltr_choices 	= new GameObject[8];
	
		void Start () 
	{
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 1;
		bugtong_id = 15;

		// The narrator clip plays once at start only when profile_check.narr_audio is true.
		if (profile_check.narr_audio == true){
		AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);}

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList val;
		// Column 1 holds the clue, with "LINE" turned into line breaks, and column 2 holds the
		// answer.
		val = db.SingleSelectWhere("level" + level + "_bugtong","*",
			"bugtong" + level + "_id","=",bugtong_id.ToString());
		bugtong1 = val[1].ToString();
		txtBugtong1.text =	bugtong1.Replace("LINE","\n");

		
		word1 = val[2].ToString();
		
		/* COINS */
		val = db.SingleSelectWhere("player_profile","*",
			"profile_status","=",
			"'Active'");
		num_coin = int.Parse(val[3].ToString());
		profile_id = val[0].ToString();

		/*TIme */
		val = db.SingleSelectWhereTwo("level" + level + "_score","*",
          "profile_id","=",profile_id,
		    "bugtong" + level + "_id","=",bugtong_id.ToString());
		myTimer = float.Parse(val[3].ToString());
		
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () 
	{
		txtCoins.text = num_coin.ToString();
		audio.volume = 0.5f;
		// Volume ends at 0.5 whether or not a one-shot clip is playing.
		if (!GameObject.Find("One shot audio")) 
		{
			audio.volume = 0.5f;
		}

		if (timer_start == true)
		{
			if(myTimer > 0) 
			{
				// "F0" shows the timer rounded, e.g. 349.7 as 350.
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString ("F0");
			}
			if(myTimer <= 0)
			{
				// On timeout the stored time is reset to the full 350 and remaining points to 0.
				Application.LoadLevel("timesup");
				
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
			
				db.BasicQuery("update level" + level +"_score set score" + level + "_time = (350) where (profile_id = "+profile_id+") and (bugtong" + level + "_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				db.CloseDB();
				
			}
		}

		// Joins the first character of each of the five slot materials; empty slots contribute
		// "e".
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + 
			ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) +
				ltr[4].renderer.material.name.Substring(0,1);
				if(ans == word1) 	{	
				// The Lerp factor is Time.time × 0.005, so it reaches 1 after 200 seconds since
				// startup; before that the panel closes a growing share of the gap each frame.
				correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-0.00000048325f, -0.0000006589573f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			
			// First correct frame only: adds 5 to total and remaining points, marks this score row
			// 'Deactive' with the time left, reserves the next puzzle, then starts the coins after
			// one second.
			if (anim_start == true) 
			{
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+ myTimer.ToString("F0") +", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				
				chkBgtNum();
				
				Invoke("anim1",1f);
			}
			
			// Set every correct frame, so the confetti keeps emitting.
			conf[0].enableEmission =  true;
			conf[1].enableEmission =  true;
			conf[2].enableEmission =  true;
			
			// The flag stops the correct clip from replaying each frame.
			if (audio_wrong == true) {
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false;
		}
		else if (audio_wrong == true 
		         &&	ltr[0].renderer.material.name.Substring(0,9) != "empty_box" 
		         && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" 
		         && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" 
		         && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" 
		         && ltr[4].renderer.material.name.Substring(0,9) != "empty_box") {
			
			// Reached when audio_wrong is true, all five slots are filled and the guess is not
			// word1. A choice reappears only if its first letter matches a slot that is still
			// clickable. If slots hold "a" and "b" and the hidden choices are "a" and "c", only
			// "a" returns; those slots are then emptied.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt15_ltr_click.counter = 0;
			for(int i = 0 ; i <= 7; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			// Slots locked by a hint have their collider off and keep their letter.
			for (int j =0; j <= 4; j++) {
				if(ltr[j].collider.enabled == true) {
					ltr[j].renderer.material = empty_box;
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}

	/// <summary>
	/// One second after solving, anim1 starts; each step destroys one coin and plays the next 0.5
	/// seconds later. anim6 runs 3 seconds after the solve and adds the 5 coins to the displayed
	/// count.
	/// </summary>
	void anim1() {coins[0].animation.Play();				Invoke("anim2",0.5f);}
	void anim2() {Destroy(coins[0]); coins[1].animation.Play(); 	Invoke("anim3",0.5f);}
	void anim3() {Destroy(coins[1]); coins[2].animation.Play();	 	Invoke("anim4",0.5f);}
	void anim4() {Destroy(coins[2]); coins[3].animation.Play(); 	Invoke("anim5",0.5f);}
	void anim5() {Destroy(coins[3]);coins[4].animation.Play();	 	Invoke("anim6",0.5f);}
	void anim6() {Destroy(coins[4]);
		
		num_coin = num_coin + 5; 		    	}

	/// <summary>
	/// Writes the time left and the coin text currently shown in txtCoins.
	/// </summary>
	void OnApplicationPause()
	{
		/* set time */
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString("F0") +"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		
		db.CloseDB();
	}

	/// <summary>
	/// Makes the same writes as OnApplicationPause, on exit.
	/// </summary>
	void OnApplicationQuit()
	{
		/* set time */
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");		

		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString("F0") +"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);

		db.CloseDB();
	}

	/// <summary>
	/// After rand picks bugtong_nxt, an 'Active' row with the current timer value is inserted only
	/// if none exists for that puzzle; an existing row keeps its time.
	/// </summary>
	void sunod()
	{
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList val = db.SingleSelectWhereTwo("level"+level+"_score","*",
		                                        "profile_id","=",profile_check.user_id.ToString(),
		                                        "bugtong"+level+"_id","=",bugtong_nxt.ToString());

		if (val.Count < 1) 
		{
			db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)" +
			              "values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
			
			db.CloseDB();
		}
		else 
			{	db.CloseDB();	}
	}

	/// <summary>
	/// Draws from 1 to bgtLast − 1 and recurses while the draw is 15 or already 'Deactive' for this
	/// profile.
	/// </summary>
	void rand()
	{
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id) {		rand();		}
		else
		{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList val = db.SingleSelectWhereThree("level"+level+"_score","*",
			                                        "profile_id","=",profile_check.user_id.ToString(),
			                                        "score"+level+"_status","=","'Deactive'",
			                                        "bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if(val.Count > 0) {	rand();	}
		}
	}

	/// <summary>
	/// At 50 or more 'Deactive' rows for this level, BatoPik is loaded; sunod still runs afterwards
	/// either way.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList val = db.SingleSelectWhereTwo("level" + level + "_score","*",
		                                        "profile_id","=",
		                                        profile_check.user_id.ToString(),
		                                        "score" + level + "_status","=","'Deactive'");
		db.CloseDB();
		if(val.Count >= 50) { Application.LoadLevel("BatoPik"); }
		sunod();
	}
}
