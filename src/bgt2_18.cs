/*
 * Runs one eight-letter puzzle. Start loads the riddle, the answer word, the active profile's
 * coins and the saved remaining time from the database. Update counts the time down, rebuilds the
 * player's answer from the first letter of each box's material, and reacts when the answer matches
 * or when all boxes are filled wrongly. The static fields are shared with the letter, hint, skip
 * and next-button scripts. A correct answer writes 5 points once, marks the puzzle 'Deactive',
 * registers a next puzzle and runs a chained coin animation; pausing or quitting saves time and
 * coins.
 */
using UnityEngine;
using System.Collections;

public class bgt2_18 : MonoBehaviour {

	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1;
	string word1;
	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	static public string profile_id;
	static public int num_coin, bugtong_id, bugtong_nxt, level;
	bool timer_start = true;
	bool anim_start = true;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];

	/// <summary>
	/// Seconds left. Start replaces the 300 default with the value saved in the score row.
	/// </summary>
	public static float myTimer = 300f;
	/// <summary>
	/// Gates the correct-answer sound so it plays once. The letter retrieve and next-button scripts
	/// set it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	
	// Use this for initialization
	void Start () {
	Screen.SetResolution(480, 800, true);
	
	//font color
	txtCoins.renderer.material.color = Color.black;
	txtSeconds.renderer.material.color = Color.black;
	txtSec.renderer.material.color = Color.black;
	
	// This scene is fixed to level 2, puzzle 18. Every table, column and scene name below is built
	// from these two values.
	level = 2;
	bugtong_id = 18;
	
	if(profile_check.narr_audio) 
		AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);	
	
	dbAccess db = GetComponent<dbAccess>();
	db.OpenDB("bugtong.db");
	// Column 1 of the puzzle row is the riddle, with "LINE" marking line breaks. Column 2 is the
	// answer word that the boxes are compared against.
	ArrayList arrltxt = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id" , "=", bugtong_id.ToString());
	bugtong1 = arrltxt[1].ToString();
	txtBugtong1.text = bugtong1.Replace("LINE", "\n");
	word1 = arrltxt[2].ToString();
	
	// In the active profile row, column 3 is the coin count and column 0 is the profile id used in
	// later updates.
	arrltxt = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
	num_coin = int.Parse(arrltxt[3].ToString());
	profile_id = arrltxt[0].ToString();
	
	arrltxt = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString() );
	// Requires a score row for this profile and puzzle; column 3 holds the remaining time to
	// resume from.
	myTimer = float.Parse(arrltxt[3].ToString());
	db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
	txtCoins.text = num_coin.ToString();
		
		// PlayClipAtPoint creates a temporary object named "One shot audio". The scene's own audio
		// is set to half volume whenever none exists.
		if (!GameObject.Find("One shot audio")){
			audio.volume = 0.5F;
		}
	
		if (timer_start==true){
			if (myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			// On expiry the stored time is set to the full 300 and the remaining points are copied
			// from levelscore1. LoadLevel takes effect after this frame, so these writes still
			// run.
			if (myTimer <= 0){
				Application.LoadLevel("timesup");	
				
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (300) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")" );
				db.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = "+profile_id );
				db.CloseDB();		
			}
		}
	
	
		// Each box adds the first letter of its material name, so an empty box adds "e" from
		// "empty_box" and the answer cannot match until every box is filled.
		ans = ltr[0].renderer.material.name.Substring(0,1) +
			ltr[1].renderer.material.name.Substring(0,1) +
			ltr[2].renderer.material.name.Substring(0,1) +
			ltr[3].renderer.material.name.Substring(0,1) +
			ltr[4].renderer.material.name.Substring(0,1) +
			ltr[5].renderer.material.name.Substring(0,1) +
			ltr[6].renderer.material.name.Substring(0,1) +
			ltr[7].renderer.material.name.Substring(0,1);
		
		if(ans == word1){
			
			//dito na lalagay correct na image
			correct_bg.transform.position = Vector3.Lerp(
				correct_bg.transform.position,
				new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f),
				Time.time * 0.005f);
			
			timer_start = false;
			// anim_start limits the database award, the next-puzzle selection and the coin
			// animation to the first matching frame. Clearing timer_start freezes myTimer at the
			// value stored here.
			if(anim_start == true){
				
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5)," +
					" profile_remain_points = (profile_remain_points + 5)" +
					" where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", " +
					"score"+level+"_status = 'Deactive'" +
					" where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();	
				// chkBgtNum chooses and registers bugtong_nxt, which the next button later loads.
				chkBgtNum();
				// anim1 starts after 1 s and chains to anim6 in 0.5 s steps, so the coins are
				// added at 3.5 s.
				Invoke("anim1", 1.0f);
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
			
			//nasa taas na part ang correct animation
		}	
		else if(		(audio_wrong == true) && (
			ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&	
			ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[5].renderer.material.name.Substring(0,9) != "empty_box" &&	
			ltr[6].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[7].renderer.material.name.Substring(0,9) != "empty_box" )){
			//wrong sound effect
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			// Reached only when every box is filled and the answer does not match. The
			// letter-click counter restarts from zero.
			bgt2_18_ltr_click.counter=0;
			// The placed choices are shown again, and boxes whose collider is still on are emptied. Boxes
			// filled by a hint have their collider off, so they keep their letter.
			for (int x = 0; x <=7; x++){
				for (int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
						ltr_choices[x].renderer.enabled = true;
						ltr_choices[x].collider.enabled = true;
					}
				}
			}
			
			// Emptying runs after the restore loop because that loop reads the boxes' letters.
			// Boxes locked by a hint keep their letter.
			for (int x = 0; x <=7; x++){
				if(ltr[x].collider.enabled == true){
					ltr[x].renderer.material = empty_box;
				}
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// Each step plays one coin's animation and schedules the next. Later steps destroy the
	/// previous coin, and anim6 adds 5 to the shown count, matching the 5 points already written.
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
		num_coin += 5;
	}
	
	/// <summary>
	/// Saves the remaining seconds, and the displayed coin text as the profile's remaining points,
	/// so a later Start resumes from them.
	/// </summary>
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"'" +
			" where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		db.CloseDB();	
	}

	/// <summary>
	/// Performs the same saving as OnApplicationPause.
	/// </summary>
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"'" +
			" where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		db.CloseDB();	
	}
	
	/// <summary>
	/// Registers the next puzzle. If the user has no score row for it yet, an 'Active' row is
	/// inserted that carries the current remaining time.
	/// </summary>
	void sunod(){
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList arrltxt = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString() );
		if(arrltxt.Count <1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')" );
			db.CloseDB();
		}
		else
			db.CloseDB();
	}
	
	/// <summary>
	/// Draws a next id and redraws recursively while it equals this puzzle or the user already has
	/// it marked 'Deactive'. Each check closes the database before any retry.
	/// </summary>
	void rand(){
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id){
			rand();	
		}
		else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList arrltxt = db.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString() );
			db.CloseDB();
			if(arrltxt.Count>0){
				rand();	
			}
		}
	}
	
	/// <summary>
	/// Counts this user's 'Deactive' score rows at this level. At 50 or more it loads FindTheDiff,
	/// and sunod still runs afterward.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList arrltxt = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'"  );
		db.CloseDB();
		if(arrltxt.Count >= 50){
			Application.LoadLevel("FindTheDiff");
		}
		sunod();
	}
}
