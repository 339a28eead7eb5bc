/*
 * Runs one five-letter riddle screen. Start reads the riddle text and answer word from the SQLite
 * file through dbAccess, along with the active profile's coins and the stored remaining time for
 * this riddle. Update counts the timer down and builds the player's answer from the five slot
 * materials. A full answer is either rewarded once (database points, riddle marked 'Deactive',
 * next riddle chosen, coin animation chain) or, when wrong, has its unlocked letters sent back to
 * the tray. The static fields are read and written by the hint, letter, skip and next-button
 * scripts, so Start has to run before those buttons are used.
 */
using UnityEngine;
using System.Collections;

public class bgt5_24 : MonoBehaviour {
	public TextMesh txtBugtong1;

	private string bugtong1,word1;
	private string ans; 
	public TextMesh txtCoins,txtSeconds,txtSec;
	public Material empty_box;
	/// <summary>
	/// Five answer slots. The first character of each slot's material name is its letter, and a
	/// name starting with "empty_box" marks the slot as empty. A disabled collider marks a slot
	/// filled by a hint.
	/// </summary>
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// Eight tray tiles. The wrong-answer reset matches them to slots by the first character of
	/// their material names.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	/// <summary>
	/// Seconds left on this riddle. It is static so the skip button can copy it into the next
	/// riddle's score row, and Start overwrites the 150 with the stored value.
	/// </summary>
	public static float myTimer = 150;

	/// <summary>
	/// Cleared on a correct answer, which stops the countdown and the timeout branch.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// The match branch runs every frame after a correct answer, so this flag keeps the database
	/// reward, next-riddle choice and coin animation to the first such frame.
	/// </summary>
	private bool anim_start = true;
	public GameObject correct_bg;					//greenyellow bg
	public static string profile_id;
	public static int num_coin;	
	/// <summary>
	/// Gates both the correct and the wrong sound. It is set false after the correct sound, and the
	/// retrieve and next scripts set it back to true.
	/// </summary>
	public static bool audio_wrong=true;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;

	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;

	void Start () {
		Screen.SetResolution(480,800, true);
        txtCoins.renderer.material.color = Color.black;
        txtSeconds.renderer.material.color = Color.black;
        txtSec.renderer.material.color = Color.black;
        // Level and riddle id are fixed for this scene and form the table and column names; level
        // 5 gives table "level5_bugtong" keyed by "bugtong5_id" = 24.
        level = 5;
		bugtong_id = 24;
		if(profile_check.narr_audio){ 
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);	
		}
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
        
		// SELECT * column order is assumed: column 1 is the riddle text and column 2 is the answer
		// word.
		ArrayList row = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id", "=", bugtong_id.ToString());
        bugtong1 = row[1].ToString();
		// "LINE" markers in the stored text become line breaks in the TextMesh.
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
        word1 = row[2].ToString();

		// Reads the profile whose status is 'Active': column 0 is its id and column 3 its coin
		// count.
		row = db.SingleSelectWhere("player_profile", "*","profile_status", "=", "'Active'");
		num_coin = int.Parse(row[3].ToString());
		profile_id = row[0].ToString();

		// The score row for this profile and riddle; its column 3 holds the remaining seconds to
		// resume from.
		row = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		myTimer = float.Parse(row[3].ToString());

		db.CloseDB();
	}

	void Update () {
		// Refreshed every frame so that hint charges and anim6's +5 appear without further calls.
		txtCoins.text = num_coin.ToString();
		// PlayClipAtPoint spawns a temporary "One shot audio" object; when none is present, the
		// scene's own AudioSource is set to half volume.
		if(GameObject.Find("One shot audio") == null){audio.volume = .5f;}
		if(timer_start == true){
			// "F0" rounds for display, so 12.6 seconds left shows as "13".
			if (myTimer > 0) {
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			// On timeout the timesup scene is loaded and this riddle's stored time goes back to
			// 150.
			if(myTimer <= 0){ 
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
				db.CloseDB();
			}
		}

        // Joins the first character of each slot's material. Slots with materials named "a…",
        // "b…", "c…", "d…", "e…" give "abcde". An empty slot contributes the "e" of "empty_box".
        ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) + ltr[2].renderer.material.name.Substring(0, 1) + ltr[3].renderer.material.name.Substring(0, 1) + ltr[4].renderer.material.name.Substring(0, 1);
     
        if(ans == word1){
            // The Lerp factor grows with Time.time and clamps at 1, so the highlight background
            // slides in and then stays at the fixed point.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time*0.005f);
			timer_start = false;
			// Adds 5 to both total and remaining points, stores the rounded remaining time and
			// marks the riddle 'Deactive'. chkBgtNum then picks and registers the next riddle, and
			// the coin chain starts one second later.
			if(anim_start == true){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				chkBgtNum();
				Invoke("anim1", 1);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			// Stops the scene audio and plays the correct clip once; audio_wrong stays false until
			// a letter is retrieved or the next button is pressed.
			if(audio_wrong == true){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
                audio_wrong = false;
			}
			anim_start = false;
        }
		else{ // wrong answer
                // Only judged once every slot holds a letter, that is, no material name starts
                // with "empty_box".
                if (audio_wrong == true && ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" 
                    && ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[2].renderer.material.name.Substring(0, 9) != "empty_box"
                    && ltr[3].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[4].renderer.material.name.Substring(0, 9) != "empty_box")
                {

				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);

				bgt5_24_ltr_click.counter = 0;
				// A tray tile reappears when any still-clickable slot holds its letter. Enabling a
				// tile that is already visible changes nothing, so duplicate letters are harmless
				// here.
				for(int x=0; x<=7; x++){
					for(int s = 0; s <= ltr.Length - 1; s++) {
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
							ltr_choices[x].renderer.enabled = true;
							ltr_choices[x].collider.enabled = true;
						}
					}
				}
				// Only clickable slots are emptied, so letters placed by hints (collider off)
				// stay.
				for(int x=0; x<=4; x++){
					if(ltr[x].collider.enabled == true){
						ltr[x].renderer.material = empty_box;
					}
				}
			}
			
		}
		// Escape, which is also the Android back key, returns to the main scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// anim1 through anim6 each wait 0.5 s for the next. Each plays one coin's animation and
	/// destroys the previous coin, and anim6 adds 5 to num_coin. That lands 3.5 s after the correct
	/// frame and matches the +5 already written to the database.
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
	/// Saves the rounded timer and the displayed coin text so the riddle resumes with the same time
	/// and balance. OnApplicationQuit below does the same on exit.
	/// </summary>
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	} 

	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	} 

	/// <summary>
	/// Picks the next riddle through rand, then inserts an 'Active' score row for it, carrying over
	/// the current remaining time, unless the user already has a row for it.
	/// </summary>
	void sunod(){
        rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList row = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id", "=", profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(row.Count < 1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		}else{
			db.CloseDB();
		}
	}
	/// <summary>
	/// Random.Range with ints excludes the maximum, so ids run from 1 to bgtLast-1. It retries
	/// recursively when the pick is this riddle or one the user has already marked 'Deactive'.
	/// </summary>
	void rand(){
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id){
			rand();
		}else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList row = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id", "=", profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if(row.Count > 0){
				rand();
			}
		}
	}
	/// <summary>
	/// When the user's 'Deactive' lookup returns 50 or more entries, the Finish scene is loaded.
	/// sunod still runs afterwards.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList row = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id", "=", profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		if(row.Count >= 50){
			Application.LoadLevel("Finish");
		}
		sunod();
	}
}
