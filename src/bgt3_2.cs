/*
 * Runs the level-3 riddle screen for id 2 with six answer tiles. Start loads the riddle, the
 * answer, the coins and the saved remaining time from bugtong.db. Update counts the time down and
 * compares the first letters of the six tile materials with the answer on each frame. A match
 * awards points, marks the riddle solved, chooses the next riddle through chkBgtNum, sunod and
 * rand, and plays the coin chain. A wrong full answer brings back only the letter buttons whose
 * letters sit on unlocked tiles. Static fields are shared with the bgt3_2 hint and letter scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt3_2 : MonoBehaviour {
	public TextMesh txtBugtong1;
	
	public Material empty_box;
	private string bugtong1;
	private string word1;
	private string ans;
	
	public TextMesh txtCoins, txtSeconds, txtSec;
	
	public GameObject correct_bg;
	/// <summary>
	/// Static so other scripts can read the remaining seconds; Start replaces the 250 default with
	/// the saved value.
	/// </summary>
	public static float myTimer = 250f;
	
	public static string profile_id;
	/// <summary>
	/// Hint scripts subtract 4 per use, anim6 adds 5 after a win, and pause or quit write the
	/// displayed value back.
	/// </summary>
	public static int num_coin;
	public static int bugtong_id, bugtong_nxt;
	public static int level;
	
	private bool timer_start = true;
	/// <summary>
	/// Gates the one-time award and coin chain, because the correct branch runs on every frame once
	/// the answer matches.
	/// </summary>
	private bool anim_start = true;
	
	/// <summary>
	/// Cleared after the correct sound so it plays once; other scripts set it true again.
	/// </summary>
	public static bool audio_wrong = true;
	
	/// <summary>
	/// Six answer tiles; the answer string built in Update has one character per tile.
	/// </summary>
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	public AudioClip narrator; public AudioClip wrong; public AudioClip correct;
	
	void Start () {
		Screen.SetResolution(480, 800, true);
		level = 3;
		bugtong_id = 2;
		if(profile_check.narr_audio == true) AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);//narrator
		
		dbAccess db = GetComponent< dbAccess >();
		db.OpenDB("bugtong.db");
		ArrayList u = db.SingleSelectWhere("level"+level+"_bugtong","*",
		"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 1 is the riddle text with "LINE" marking line breaks, and column 2 is the
		// six-letter answer.
		bugtong1 = u[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = u[2].ToString();
		
		// In the active profile row, column 0 is the id and column 3 the coin count; a missing row
		// makes the indexing throw.
		u = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(u[3].ToString());
		profile_id = u[0].ToString();
		u = db.SingleSelectWhereTwo("level"+level+"_score","*",
		"profile_id","=",profile_id,
		"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 3 is the saved remaining time, so reopening the riddle resumes the countdown.
		myTimer = float.Parse(u[3].ToString());
		db.CloseDB();
	}
	
	void Update () {
		txtCoins.text = num_coin.ToString();
		// Once the temporary object made by PlayClipAtPoint is gone, Find returns null and the
		// music goes back to half volume.
		if(GameObject.Find("One shot audio")==false) audio.volume = .5f;
		
		if(timer_start == true){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			if(myTimer <= 0){
				// The stored time is set back to 250, so a later attempt starts with the full
				// amount.
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent< dbAccess >();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (250)"+" where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")" );
				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		
		// Empty tiles add "e" from empty_box, so materials starting a to f give "abcdef".
		ans = ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)+ltr[2].renderer.material.name.Substring(0,1)+
		ltr[3].renderer.material.name.Substring(0,1)+ltr[4].renderer.material.name.Substring(0,1)+ltr[5].renderer.material.name.Substring(0,1);
		
		if(ans == word1){
			// The Lerp factor is Time.time times 0.005: 0.1 at 20 seconds, and 1 from 200 seconds
			// on.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), Time.time * .005f);
			timer_start = false;
			
			if(anim_start == true){
				dbAccess db = this.GetComponent("dbAccess") as dbAccess;
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5)"+" where profile_id = "+profile_id+"" );
				// Marking the row 'Deactive' is what rand and chkBgtNum treat as solved.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive'" +" where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")" );
				db.CloseDB();
				// Runs after the row is marked, so this riddle counts toward the 50 and cannot be
				// drawn as next.
				chkBgtNum();
				// The coins rise on screen 1 + 5 × 0.5 = 3.5 seconds later, when anim6 runs.
				Invoke("anim1",1f);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			// Stopping the scene's AudioSource keeps the music from playing over the correct clip.
			if(audio_wrong == true){audio.Stop();AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);audio_wrong = false;}
			anim_start = false;
		} else{
			// All six tiles filled but wrong: play the wrong sound and show the placed choices
			// again.
			if(audio_wrong == true && 
			ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box"){
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				bgt3_2_ltr_click.counter=0;
				
				// A button comes back only if some unlocked tile holds a letter with the same
				// first character. This runs before the tiles are cleared, because clearing erases
				// the letters it compares against.
				for(int i = 0; i <= 7; i++){
					for(int s = 0; s <= ltr.Length - 1; s++) {
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					}
				}
				
				// Hint-filled tiles have their collider off and keep their letter.
				for(int i = 0; i <= 5; i++){
					if(ltr[i].collider.enabled == true){
						ltr[i].renderer.material = empty_box;
					}
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}

	/// <summary>
	/// Each anim step destroys the coin shown before it, plays the next coin and schedules the
	/// following step 0.5 seconds later.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();
		Invoke("anim2",.5f);
	}
	
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",.5f);
	}
	
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",.5f);
	}
	
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",.5f);
	}
	
	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",.5f);
	}
	
	/// <summary>
	/// Adds the 5 points to the displayed count, matching the database award made at the win.
	/// </summary>
	void anim6(){
		Destroy(coins[4]);
		num_coin += 5;
	}
	
	/// <summary>
	/// Saves the remaining time as quoted whole seconds and the coin count currently shown, so a
	/// resumed riddle continues from here.
	/// </summary>
	void OnApplicationPause(){
		dbAccess db = this.GetComponent("dbAccess") as dbAccess;
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"'"+
		" where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	void OnApplicationQuit(){
		dbAccess db = this.GetComponent("dbAccess") as dbAccess;
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"'"+
		" where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	/// <summary>
	/// Draws the next riddle with rand, then seeds an 'Active' row for it with the current
	/// remaining time, unless the player already has one.
	/// </summary>
	void sunod(){
		rand();
		dbAccess db = this.GetComponent("dbAccess") as dbAccess;
		db.OpenDB("bugtong.db");
		ArrayList u = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(u.Count <1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)"+
			"values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		} else{
			db.CloseDB();
		}
	}
	
	private void rand(){
		// The int upper bound is excluded, so picks run from 1 to bgtLast minus 1.
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
		// Redraws recursively when the pick is this riddle or one the player has already solved.
		if(bugtong_nxt == bugtong_id){
			rand();
		} else{
		dbAccess db = this.GetComponent("dbAccess") as dbAccess;
		db.OpenDB("bugtong.db");
		ArrayList u = db.SingleSelectWhereThree("level"+level+"_score","*",
			"profile_id","=",profile_check.user_id.ToString(),
			"score"+level+"_status","=","'Deactive'",
			"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		
		db.CloseDB();
		if(u.Count >0){
			rand();
		}
		}
	}
	
	/// <summary>
	/// Counts this player's solved level-3 rows and loads ClickTimes at 50 or more; sunod still
	/// runs in either case.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = this.GetComponent("dbAccess") as dbAccess;
		db.OpenDB("bugtong.db");
		ArrayList u = db.SingleSelectWhereTwo("level"+level+"_score","*",
			"profile_id","=",profile_check.user_id.ToString(),
			"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		if(u.Count >= 50){
			Application.LoadLevel("ClickTimes");
		}
		sunod();
	}
}
