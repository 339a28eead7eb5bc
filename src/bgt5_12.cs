/*
 * Runs one seven-letter riddle screen with eight choice tiles. Start reads the riddle, the answer,
 * the active profile's coins and the saved time left from bugtong.db. Update counts the timer
 * down, spells the row from the seven slot materials and reacts to a match or a full wrong row. A
 * match pays five coins once in the database, marks the riddle 'Deactive', registers the next
 * riddle via chkBgtNum, sunod and rand, and starts the anim1 to anim6 coin chain. Slots filled by
 * bgt5_12_hint_add have their colliders off and keep their letters through a wrong row.
 */
using System.Security.Cryptography;
using UnityEngine;
using System.Collections;
using System;
public class bgt5_12 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1, word1, ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds,txtSec;
	public GameObject correct_bg;
	public static string profile_id;
	/// <summary>
	/// These statics persist across scene loads and are read by this screen's other scripts;
	/// bugtong_nxt holds the id rand chose for the next button.
	/// </summary>
	public static int num_coin, bugtong_id, bugtong_nxt, level;
	public AudioClip narrator, wrong, correct;
	/// <summary>
	/// Seconds left; Start overwrites this with the value saved in the score row.
	/// </summary>
	public static float myTimer = 150;
	bool timer_start = true;
	/// <summary>
	/// Gates the correct and wrong sounds. It is cleared after the correct sound and set true again
	/// when a slot is emptied or the next riddle is opened.
	/// </summary>
	public static bool audio_wrong = true;
	/// <summary>
	/// Limits the reward, the database writes and the coin chain to the first matching frame.
	/// </summary>
	bool anim_start = true;

	/// <summary>
	/// Seven answer slots.
	/// </summary>
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// Eight choice tiles for seven slots, so one tile is left over in any full row.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];

	void Start () {		
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 5;
		bugtong_id = 12;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList aList = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 1 is the riddle text with LINE as the line-break marker; column 2 is the answer
		// word.
		bugtong1 = aList[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = aList[2].ToString();
		// Reads the profile marked 'Active': column 0 is its id and column 3 its coins.
		aList = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(aList[3].ToString());
		profile_id = aList[0].ToString();
		
		aList = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		
		// Resumes the time left from column 3 of this riddle's score row for the profile.
		myTimer = float.Parse(aList[3].ToString());
		db.CloseDB();
		
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		// While no One shot audio object from PlayClipAtPoint exists, the scene's audio plays at
		// half volume.
		if (!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		
		if (timer_start == true){
			if (myTimer > 0){
				// Counts down by frame time and shows whole seconds, e.g. 7.4 shows as 7.
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			if (myTimer <= 0){
				// On expiry this loads timesup, resets this riddle's saved time to 150 and
				// overwrites profile_remain_points with the profile's levelscore4 value.
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery ("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		// The first letter of each slot's material name spells the row; empty slots add e.
		// Example: materials starting with a, b, c, d, e, f, g give abcdefg.
		ans = ltr[0].renderer.material.name.Substring(0,1) + 
			ltr[1].renderer.material.name.Substring(0,1) + 
				ltr[2].renderer.material.name.Substring(0,1) + 
				ltr[3].renderer.material.name.Substring(0,1) +
				ltr[4].renderer.material.name.Substring(0,1) +
				ltr[5].renderer.material.name.Substring(0,1) +
				ltr[6].renderer.material.name.Substring(0,1);
		if (ans == word1){
			// Time.time × 0.005 is the lerp factor, so at Time.time 100 the panel closes half the
			// gap per frame and from 200 s it lands on the target at once.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.00000048325f,-0.0000006589573f,-0.5258341f), Time.time * 0.005f);
			// Freezes the timer so the stored solve time stays fixed.
			timer_start = false;
			
			if (anim_start == true){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				// Adds 5 to both database point totals; num_coin catches up in anim6.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				// Stores the time left and the 'Deactive' status that marks this riddle as solved
				// for rand, skip and chkBgtNum.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				
				// Registers the next riddle, then starts the coin chain one second later.
				chkBgtNum();
				Invoke("anim1",1);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;			
			// Plays the correct sound once after stopping the scene audio.
			if(audio_wrong == true){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}else{		
			if(audio_wrong == true){
				// Wrong feedback only happens once all seven slots are filled and the row differs
				// from the answer.
				if (ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
					ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
						ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
						ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
						ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
						ltr[5].renderer.material.name.Substring(0,9) != "empty_box" &&
						ltr[6].renderer.material.name.Substring(0,9) != "empty_box"){
						AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
						// Only choice tiles whose letter sits in a slot with its collider enabled
						// come back, so hint-locked letters stay used. Example: if unlocked slots
						// hold b and c, every choice tile starting with b or c is shown again.
						bgt5_12_ltr_click.counter = 0;
						for (int count = 0; count <= 7; count++)
						{
							for (int s = 0; s <= ltr.Length - 1; s++)
							{
								if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[count].renderer.material.name.Substring(0,1))
								{
									ltr_choices[count].renderer.enabled = true;
									ltr_choices[count].collider.enabled = true;
								}
							}
						}
						// Then only the unlocked slots are emptied; locked slots keep their hint
						// letter.
						for (int cnt = 0; cnt <= 6; cnt++)		
						{
							if (ltr[cnt].collider.enabled == true){
								ltr[cnt].renderer.material = empty_box;
							}
						}
					}
			}
			
		}
		//escape
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}
	/// <summary>
	/// A chain of timed steps, each 0.5 s apart: play one coin, destroy the previous one, schedule
	/// the next. The five coins are credited 3.5 s after the match.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();
		Invoke("anim2",0.5f);
		
	}
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",0.5f);
		
	}
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",0.5f);
		
	}
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",0.5f);
		
	}
	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",0.5f);
		
	}
	void anim6(){
		Destroy(coins[4]);
		// Matches the +5 already saved at solve time.
		num_coin += 5;
	}
	
	/// <summary>
	/// Saves the time left and the displayed coin count so this scene's Start resumes from them.
	/// </summary>
	void OnApplicationPause(){	
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery ("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	/// <summary>
	/// Same save as on pause.
	/// </summary>
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery ("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	/// <summary>
	/// Chooses the next riddle with rand and inserts an 'Active' score row for it with the current
	/// time, unless one already exists for this user.
	/// </summary>
	void sunod(){
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList id = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		
		if (id.Count < 1) {
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");   
			db.CloseDB();
		}else{
			
			db.CloseDB();
		}
	}
	/// <summary>
	/// Draws 1 to bgtLast − 1 and recurses while the draw is the current riddle or already
	/// 'Deactive' for this user.
	/// </summary>
	void rand(){
		bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
		
		if (bugtong_nxt == bugtong_id){
			rand();
		}
		else {
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList all_id = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if (all_id.Count > 0) {
				rand();
			}
		}
	}
	/// <summary>
	/// Loads Finish when the returned list of this user's 'Deactive' rows has 50 or more entries;
	/// sunod still runs afterwards.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList count = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		if (count.Count >= 50){
			Application.LoadLevel("Finish");
		}
		
		sunod();
	}
}
