/*
 * Runs one five-letter puzzle scene with the same flow as the six-letter one. Start loads the
 * clue, answer, coins and saved time from bugtong.db, and Update counts down and compares the
 * first characters of the five slot materials with the answer. Static fields share coins, profile
 * id, level, time and the next puzzle id with bgt2_14_hint_add and other scripts and keep them
 * across scene loads. A match closes the score row, lets chkBgtNum and sunod prepare the next
 * puzzle, and starts the anim1 to anim6 coin chain.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_14 : MonoBehaviour {
	
	public TextMesh txtBugtong1;
	public Material empty_box;	
	private string bugtong1;
	/// <summary>
	/// Answer read from column index 2 and compared with ans on every frame.
	/// </summary>
	private string word1;
	/// <summary>
	/// Join of the first character of each slot's material name; an empty slot adds the e of
	/// empty_box.
	/// </summary>
	private string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	
	/// <summary>
	/// Also used by bgt2_14_hint_add when it writes the reduced coin balance.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	
	public static int bugtong_id;
	/// <summary>
	/// Chosen by rand after a correct answer; the next-puzzle scene name is built from it.
	/// </summary>
	public static int bugtong_nxt;

	public static int level;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	/// <summary>
	/// Turned off on a correct answer so the countdown stops.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// Makes the reward writes and coin animation happen on the first matching frame only.
	/// </summary>
	private bool anim_start = true;
	
	/// <summary>
	/// Five slots, so word1 must have five characters for ans to match it.
	/// </summary>
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	/// <summary>
	/// Static value kept between scenes and replaced in Start by the time stored for this puzzle.
	/// </summary>
	public static float myTimer = 300;
	
	/// <summary>
	/// Limits the correct sound to one play until something sets it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	
	// Use this for initialization
	void Start () {

		Screen.SetResolution(480, 800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 2;
		bugtong_id = 14;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		
		// Columns are read by position: index 1 is the clue with LINE turned into line breaks,
		// index 2 the answer.
		ArrayList dbtext = dbAccess.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString()); //selecting query	
		
		bugtong1 = dbtext[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		
		word1 = dbtext[2].ToString();
		
		// Index 0 of the active profile row is its id and index 3 its coin balance.
		dbtext = dbAccess.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		
		num_coin = int.Parse(dbtext[3].ToString());
		profile_id = dbtext[0].ToString();
		
		// Expects an existing score row for this puzzle; index 3 is the saved time the countdown
		// resumes from.
		dbtext = dbAccess.SingleSelectWhereTwo("level" + level + "_score" , "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString()); //selecting query
		myTimer = float.Parse(dbtext[3].ToString());
		dbAccess.CloseDB();

	}

	// Update is called once per frame
	void Update () {

		txtCoins.text = num_coin.ToString();
		
		// The temporary One shot audio object exists only while a PlayClipAtPoint clip plays, so
		// the volume resets once it is gone.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		
		// Timer Running
		if(timer_start == true){
			if (myTimer > 0){
				// Shows rounded whole seconds; for example, 0.4 left displays as 0 one frame
				// before the timeout.
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			} 
			if(myTimer <= 0){
				// The stored time for this puzzle goes back to 300 and the remaining points are
				// set from levelscore1 as timesup is requested.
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
		
		// Example: materials starting with b, a, h, a, y give bahay; any empty slot puts an e in
		// its place.
		ans = ltr[0].renderer.material.name.Substring(0,1) +
			ltr[1].renderer.material.name.Substring(0,1) +
			ltr[2].renderer.material.name.Substring(0,1) +
			ltr[3].renderer.material.name.Substring(0,1) +
			ltr[4].renderer.material.name.Substring(0,1);
		
		// Pag tama ang sagot
		if(ans == word1){
			
			// The factor Time.time*0.005 grows each second, for example 0.05 at Time.time 10, and
			// reaches 1 at 200, after which the banner sits at its target.
			correct_bg.transform.position =
			Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325E-07f,-6.589573E-07f,-0.5258341f), 
			Time.time * 0.005f);
			
			timer_start = false;
			
			if(anim_start){
				
				// Coin Animation
				dbAccess dbAccess = GetComponent<dbAccess>();
		
				dbAccess.OpenDB("bugtong.db");
				// Writes the five-coin reward to the database at once; the displayed balance
				// follows in anim6.
				dbAccess.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5)" +
					", profile_remain_points = (profile_remain_points + 5) where profile_id = " + bgt2_14.profile_id + ""); 
				// Marks the puzzle Deactive with its remaining time, removing it from later random
				// picks.
				dbAccess.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status " +
					"= 'Deactive' where (profile_id = " + profile_id + ") and " +
		                 	"(bugtong" + level + "_id = " + bugtong_id + ")");
				dbAccess.CloseDB();
				
				// Needs the Deactive row written just before it, so this puzzle counts toward the
				// total of 50.
				chkBgtNum();
				
				Invoke("anim1", 1);
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// The correct sound plays once per scene unless audio_wrong is set back to true.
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
			ltr[4].renderer.material.name.Substring(0,9) != "empty_box"){
			// Runs when audio_wrong is true, all five slot material names are free of the
			// empty_box prefix, and ans still differs from word1.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);

			// Restarts the click count kept by bgt2_14_ltr_click.
			bgt2_14_ltr_click.counter = 0;
			
			// Re-enables every choice whose first letter equals the letter in a still clickable
			// slot; hinted slots are skipped because their colliders are off.
			for(int i = 0; i <= 7; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			
			// Only clickable slots are emptied, so hinted letters stay and the board is no longer
			// full.
			for(int i = 0; i <= 4; i++){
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
	/// Starts the coin chain one second after the match; each step is half a second apart and
	/// destroys the previous coin.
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
		// Raises the shown balance by the same five coins already saved to the database.
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Saves the remaining time and the shown coin count, so the session resumes from them.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		dbAccess.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + bgt2_14.myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and " +
		                 	"(bugtong" + level + "_id = " + bugtong_id + ")");
		dbAccess.BasicQuery("update player_profile set profile_remain_points = " 
			+ txtCoins.text + " where profile_id = " + profile_id ); 
		dbAccess.CloseDB();
	}
	/// <summary>
	/// Repeats the pause saving when the application exits.
	/// </summary>
	void OnApplicationQuit()
	{
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		dbAccess.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + bgt2_14.myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and " +
		                 	"(bugtong" + level + "_id = " + bugtong_id + ")");
		dbAccess.BasicQuery("update player_profile set profile_remain_points = " 
			+ txtCoins.text + " where profile_id = " + profile_id ); 
		dbAccess.CloseDB();
	}
	
	/// <summary>
	/// After rand chooses the next id, inserts an Active score row with the current remaining time
	/// only if none exists for this profile and puzzle.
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
		// Int Random.Range excludes bgtLast, so picks run from 1 to bgtLast minus 1.
		bugtong_nxt =Random.Range(1,btnMaglaro_click.bgtLast);
		
		// Draws again when the pick equals the current puzzle.
		if(bugtong_nxt == bugtong_id){
			rand();
		}
		else{
			
			dbAccess dbAccess = GetComponent<dbAccess>();
			
			dbAccess.OpenDB("bugtong.db");
			ArrayList dbtext = dbAccess.SingleSelectWhereThree("level" + level + "_score" , "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'",
			"bugtong" + level + "_id", "=", bugtong_nxt.ToString()); //selecting query
			
			
			dbAccess.CloseDB();
			
			// Draws again while the picked puzzle already has a Deactive row for this profile.
			if(dbtext.Count > 0){
				rand ();
			}
		}
		
	}
	
	
	/// <summary>
	/// Loads FindTheDiff once this profile has 50 or more Deactive rows at this level, then calls
	/// sunod either way.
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
