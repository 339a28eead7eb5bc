/*
 * Runs one six-letter puzzle scene. Start loads the clue text, answer word, coin balance and saved
 * time from bugtong.db. Update counts the timer down and rebuilds the player's answer each frame
 * from the first character of each slot's material name, then either rewards a match or clears a
 * full wrong answer. Static fields carry coins, profile id, level, time and the next puzzle id to
 * the hint, skip and next-button scripts and across scene loads. On a correct answer the score row
 * is closed, chkBgtNum and sunod choose and prepare the next puzzle, and anim1 to anim6 play the
 * coin chain.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_13 : MonoBehaviour {
	
	public TextMesh txtBugtong1;
	public Material empty_box;	
	private string bugtong1;
	/// <summary>
	/// Answer compared against ans; it comes from column index 2 of this puzzle's row.
	/// </summary>
	private string word1;
	/// <summary>
	/// Built in Update by joining the first character of each slot's material name, so an empty
	/// slot contributes the 'e' of empty_box.
	/// </summary>
	private string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	
	/// <summary>
	/// Shared with bgt2_13_hint_add and bgt2_13_hint_remove, which spend coins from num_coin and
	/// write the new balance back under profile_id.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	
	public static int bugtong_id;
	/// <summary>
	/// Set by rand and read by bgt2_13_susunod to choose the scene that the next button loads.
	/// </summary>
	public static int bugtong_nxt;

	public static int level;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	/// <summary>
	/// Cleared once the answer matches, so the countdown stops and the time saved in Update stays
	/// fixed.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// Guards the one-time database update and coin animation, because the matching branch runs
	/// again on every later frame.
	/// </summary>
	private bool anim_start = true;
	
	/// <summary>
	/// Answer slots in order; ans can only equal word1 when word1 has as many characters as there
	/// are slots.
	/// </summary>
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	/// <summary>
	/// Static, so it keeps its value between scenes; Start overwrites it with the time saved for
	/// this puzzle.
	/// </summary>
	public static float myTimer = 300;
	
	/// <summary>
	/// True until the correct sound has played; bgt2_13_ltr_retrieve and bgt2_13_susunod set it
	/// back to true.
	/// </summary>
	public static bool audio_wrong = true;
	
	// Use this for initialization
	void Start () {

		Screen.SetResolution(480, 800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 2;
		bugtong_id = 13;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		
		// Columns are read by position: index 1 is the clue text, whose LINE markers become line
		// breaks, and index 2 is the answer word.
		ArrayList dbtext = dbAccess.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString()); //selecting query	
		
		bugtong1 = dbtext[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		
		word1 = dbtext[2].ToString();
		
		// The active profile row supplies the profile id at index 0 and the coin balance at index
		// 3.
		dbtext = dbAccess.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		
		num_coin = int.Parse(dbtext[3].ToString());
		profile_id = dbtext[0].ToString();
		
		// A score row for this profile and puzzle must already exist; its index 3 holds the
		// remaining seconds, which the countdown resumes from.
		dbtext = dbAccess.SingleSelectWhereTwo("level" + level + "_score" , "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString()); //selecting query
		myTimer = float.Parse(dbtext[3].ToString());
		dbAccess.CloseDB();

	}

	// Update is called once per frame
	void Update () {

		txtCoins.text = num_coin.ToString();
		
		// PlayClipAtPoint creates a temporary object named One shot audio, so the scene audio
		// returns to half volume only when no such clip is still playing.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		
		// Timer Running
		if(timer_start == true){
			if (myTimer > 0){
				// Decrements by frame time and shows whole seconds; F0 rounds, so 12.6 displays as
				// 13.
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			} 
			if(myTimer <= 0){
				// On timeout the stored time for this puzzle is reset to 300 and the remaining
				// points are set from levelscore1, both written while the timesup scene is
				// requested.
				Application.LoadLevel("timesup");
				
				// Reset Score
				dbAccess dbAccess = GetComponent<dbAccess>();
				
				dbAccess.OpenDB("bugtong.db");
				dbAccess.BasicQuery("update level" + level + "_score set score" + level + "_time = (300) where (profile_id = " + profile_id + 
	                 	") and (bugtong" + level + "_id = " + bugtong_id + ")"); 
				dbAccess.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
				dbAccess.CloseDB();
			}
		}
		
		// Example: slots whose materials start with k, a, l, a, b, a give kalaba; one empty slot
		// adds an e instead, so a partly filled board can match only by chance.
		ans = ltr[0].renderer.material.name.Substring(0,1) +
			ltr[1].renderer.material.name.Substring(0,1) +
			ltr[2].renderer.material.name.Substring(0,1) +
			ltr[3].renderer.material.name.Substring(0,1) +
			ltr[4].renderer.material.name.Substring(0,1) +
			ltr[5].renderer.material.name.Substring(0,1);
		
		// Pag tama ang sagot
		if(ans == word1){
			
			// The Lerp factor grows with Time.time, so the banner eases toward its fixed position:
			// at Time.time 20 it closes 10 percent of the remaining gap each frame, and from
			// Time.time 200 the factor reaches 1 and the banner sits at the target.
			correct_bg.transform.position =
			Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325E-07f,-6.589573E-07f,-0.5258341f), 
			Time.time * 0.005f);
			
			timer_start = false;
			
			if(anim_start){
				
				// Coin Animation
				dbAccess dbAccess = GetComponent<dbAccess>();
		
				dbAccess.OpenDB("bugtong.db");
				// Adds the five-coin reward to both point totals at once, while num_coin in memory
				// only rises in anim6 after the animation.
				dbAccess.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5)" +
					", profile_remain_points = (profile_remain_points + 5) where profile_id = " + bgt2_13.profile_id + ""); 
				// Saves the remaining time and marks this puzzle Deactive, which rand, chkBgtNum
				// and bgt2_13_skip treat as solved.
				dbAccess.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status " +
					"= 'Deactive' where (profile_id = " + profile_id + ") and " +
		                 	"(bugtong" + level + "_id = " + bugtong_id + ")");
				dbAccess.CloseDB();
				
				// Runs after the Deactive update, so this puzzle is counted toward the total and
				// excluded from the next pick.
				chkBgtNum();
				
				Invoke("anim1", 1);
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// Plays the correct sound once; audio_wrong stays false until a slot is cleared or the
			// next scene is requested.
			if (audio_wrong){
			audio.Stop();
			AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
			audio_wrong = false;
			}
			
			
			anim_start = false;
		}
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && 
			ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && 
			ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[5].renderer.material.name.Substring(0,9) != "empty_box"){
			// Reached when audio_wrong is true, no slot material starts with empty_box and ans
			// differs from word1; Substring(0,9) needs every slot material name to have at least
			// nine characters.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);

			// Starts the click count of bgt2_13_ltr_click again for the next attempt.
			bgt2_13_ltr_click.counter = 0;
			
			// Shows each of the eight choices whose first letter matches a slot that is still
			// clickable; hinted slots have their collider off and keep their letter. For example,
			// a clickable slot holding an a material re-enables every choice whose material starts
			// with a.
			for(int i = 0; i <= 7; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			
			// Empties only clickable slots, so the board is no longer full and this branch does
			// not repeat on the next frame.
			for(int i = 0; i <= 5; i++){
				if(ltr[i].collider.enabled){
					ltr[i].renderer.material = empty_box;
				}
			}
		}
		
		// Keyboard androids back button was pressed
    	if(Input.GetKeyDown(KeyCode.Escape)) {
        	Application.LoadLevel("main");
		} 
		
		
		
	}
	
	/// <summary>
	/// Coin chain: each step plays one coin's animation, and half a second later the next step
	/// destroys that coin and plays the next one, so the five coins run in turn.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();
		Invoke("anim2", 0.5f);
	}
	
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3", 0.5f);
	}
	
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4", 0.5f);
	}
	
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5", 0.5f);
	}
	
	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		
		Invoke("anim6", 0.5f);
	}
	
	void anim6(){
		Destroy(coins[4]);
		// Adds the reward to the in-memory balance shown in txtCoins, matching the +5 already
		// written to the database in Update.
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Saves the remaining time as quoted text and the balance currently shown in txtCoins, so a
	/// resumed or restarted session continues from them.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		dbAccess.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + bgt2_13.myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and " +
		                 	"(bugtong" + level + "_id = " + bugtong_id + ")");
		dbAccess.BasicQuery("update player_profile set profile_remain_points = " 
			+ txtCoins.text + " where profile_id = " + profile_id ); 
		dbAccess.CloseDB();
	}
	/// <summary>
	/// Does the same saving as OnApplicationPause when the application exits.
	/// </summary>
	void OnApplicationQuit()
	{
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		dbAccess.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + bgt2_13.myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and " +
		                 	"(bugtong" + level + "_id = " + bugtong_id + ")");
		dbAccess.BasicQuery("update player_profile set profile_remain_points = " 
			+ txtCoins.text + " where profile_id = " + profile_id ); 
		dbAccess.CloseDB();
	}
	
	/// <summary>
	/// Picks the next puzzle through rand, then creates an Active score row for it holding the
	/// current remaining time unless that profile already has a row for it, so the next scene's
	/// Start finds a row to read.
	/// </summary>
	void sunod(){
		
		rand ();
		
		dbAccess dbAccess = GetComponent<dbAccess>();
		
		dbAccess.OpenDB("bugtong.db");
		ArrayList dbtext = dbAccess.SingleSelectWhereTwo("level" + level + "_score" , "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString()); //selecting query
		
		if(dbtext.Count < 1){
			dbAccess.BasicQuery("insert into level" +  level + "_score(profile_id,bugtong" + level + "_id" + 
			                    ",score" + level + "_time,score" + level + "_status)" + 
			                    "values(" + profile_check.user_id + ", " + bugtong_nxt + 
			                    ", '" + myTimer.ToString("F0") + "', 'Active')"); 
			dbAccess.CloseDB();
			
		}
		else{
			
			dbAccess.CloseDB();
		}
	}
	
	void rand(){
		// Random.Range with int arguments excludes the upper bound, so the pick lies between 1 and
		// bgtLast minus 1.
		bugtong_nxt =Random.Range(1,btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id){
			rand();
		}
		else{
			
			dbAccess dbAccess = GetComponent<dbAccess>();
			
			dbAccess.OpenDB("bugtong.db");
			ArrayList dbtext = dbAccess.SingleSelectWhereThree("level" + level + "_score" , "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'",
			"bugtong" + level + "_id", "=", bugtong_nxt.ToString()); //selecting query
			
			
			dbAccess.CloseDB();
			
			// A Deactive row means the picked puzzle is already solved, so another pick is drawn.
			if(dbtext.Count > 0){
				rand ();
			}
		}
		
	}
	
	
	/// <summary>
	/// Counts this profile's Deactive rows at this level and loads FindTheDiff at 50 or more; sunod
	/// is still called afterwards.
	/// </summary>
	void chkBgtNum(){
			
			dbAccess dbAccess = GetComponent<dbAccess>();
			
			dbAccess.OpenDB("bugtong.db");
			ArrayList dbtext = dbAccess.SingleSelectWhereTwo("level" + level + "_score" , "*", "profile_id", "=", profile_check.user_id.ToString(),
		            "score" + level + "_status", "=", "'Deactive'"); 
			
			dbAccess.CloseDB();
			
			if(dbtext.Count >= 50){
				Application.LoadLevel("FindTheDiff");
			}
			
			sunod();
					
	}

	
}
