/*
 * Runs one riddle screen and shares its state with the helper scripts through static fields. Start
 * reads the riddle text and answer word for the current level and id, then the active profile's
 * coins and id, then the saved timer. Update counts the timer down, builds a six-letter guess from
 * the slot materials and compares it with the answer. A match writes the reward and a Deactive
 * status once, picks the next riddle through chkBgtNum, sunod and rand, and starts the coin chain
 * anim1 to anim6. A wrong full guess sends the unlocked letters back. Pause and quit save the
 * timer and coins.
 */
using UnityEngine;
using System.Collections;

public class bgt2_1 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	private string bugtong1;
	private string word1;
	private string ans;
	public TextMesh txtCoins;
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
	public AudioClip correct;
	/// <summary>
	/// Seconds left; the 300 default is replaced in Start by the saved score row time, and the skip
	/// script copies it into new rows.
	/// </summary>
	public static float myTimer = 300f;
	
	private bool timer_start = true;
	/// <summary>
	/// Guards the one-time reward and next-riddle pick, because the match branch of Update keeps
	/// running on every frame after a solve.
	/// </summary>
	private bool anim_start = true;
	
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	/// <summary>
	/// While true, the next correct or wrong sound may play; the retrieve and next-riddle scripts
	/// set it back to true.
	/// </summary>
	public static bool audio_wrong = true;

	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 2;
		bugtong_id = 1;
		
		if (profile_check.narr_audio == true) {
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess myDB = GetComponent<dbAccess>();
		myDB.OpenDB("bugtong.db");
		ArrayList rs = myDB.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		
		bugtong1 = rs[1].ToString();
		// Stored riddle text marks its line breaks with the word LINE.
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		
		word1 = rs[2].ToString();
		
		rs = myDB.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(rs[3].ToString());
		profile_id = rs[0].ToString();
		
		rs = myDB.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 3 of the score row holds the remaining time, so an unfinished riddle resumes at
		// that time.
		myTimer = float.Parse(rs[3].ToString());
		
		myDB.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		
		// Unity names the temporary objects made by PlayClipAtPoint "One shot audio"; once none is
		// left, the background source is set to half volume.
		if (GameObject.Find("One shot audio") == false) {
			audio.volume = 0.5f;
		}
		
		if (timer_start == true) {
			if (myTimer > 0) {
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			if (myTimer <= 0) {
				// The two updates below run in the same call as the level load: the time column is
				// set to 300 and remaining points are copied from levelscore1.
				Application.LoadLevel("timesup");
				
				dbAccess myDB = GetComponent<dbAccess>();
				myDB.OpenDB("bugtong.db");
				myDB.BasicQuery("update level"+level+"_score set score"+level+"_time = (300) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				myDB.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = "+profile_id);
				myDB.CloseDB();
			}
		}
		
		// The guess is the first character of each slot's material name, and an empty slot adds
		// the e of empty_box; slots named a, b, c, d, e, f give "abcdef", which matches only a
		// word1 of exactly those six characters.
		ans = ltr[0].renderer.material.name.Substring(0,1)+
			  ltr[1].renderer.material.name.Substring(0,1)+
			  ltr[2].renderer.material.name.Substring(0,1)+
			  ltr[3].renderer.material.name.Substring(0,1)+
			  ltr[4].renderer.material.name.Substring(0,1)+
			  ltr[5].renderer.material.name.Substring(0,1);
		
		if (ans == word1) {
			// Lerp clamps its fraction to 0..1, so with Time.time * 0.005 the panel moves half the
			// remaining way each frame at 100 seconds of play and lands at once from 200 seconds
			// on.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			
			// Runs only on the first solved frame: adds 5 to total and remaining points, stores
			// the rounded time and Deactive status, chooses the next riddle, then starts the coins
			// a second later.
			if (anim_start == true) {
				dbAccess myDB = GetComponent<dbAccess>();
				myDB.OpenDB("bugtong.db");
				myDB.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				myDB.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				myDB.CloseDB();
				
				chkBgtNum();
				
				Invoke("anim1",1.0f);
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// Stopping the background source and clearing audio_wrong keeps the correct sound from
			// replaying every frame.
			if (audio_wrong == true) {
				audio.Stop();
				
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false;
		}
		else if (audio_wrong == true &&
		    	 ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
				 ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
				 ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
				 ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
				 ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
				 ltr[5].renderer.material.name.Substring(0,9) != "empty_box") {
			// Every slot is filled but the guess differs from word1: the click counter is reset,
			// matching choices are shown again and the unlocked slots are emptied.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			
			bgt2_1_ltr_click.counter = 0;
			
			// A choice comes back when any unlocked slot holds its first letter; slots filled by a
			// hint have their collider off, so their letters stay placed and their choices stay
			// hidden.
			for (int x = 0; x <= 7; x++) {
				for (int s = 0; s <= ltr.Length - 1; s++) {
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
						ltr_choices[x].renderer.enabled = true;
						ltr_choices[x].collider.enabled = true;
					}
				}
			}
			
			// Only slots with an enabled collider are cleared, which keeps hint letters in place.
			for (int i = 0; i <= 5; i++) {
				if (ltr[i].collider.enabled == true) {
					ltr[i].renderer.material = empty_box;
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// Each step runs 0.5 seconds apart, destroying the previous coin and playing the next; after
	/// five coins anim6 adds 5 to the shown count to match the points already written.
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
	/// Saves the rounded timer and the coin text shown on screen, so the score row and profile
	/// match what the player last saw.
	/// </summary>
	void OnApplicationPause () {
		dbAccess myDB = GetComponent<dbAccess>();
		myDB.OpenDB("bugtong.db");
		myDB.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		myDB.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		myDB.CloseDB();
	}
	void OnApplicationQuit () {
		dbAccess myDB = GetComponent<dbAccess>();
		myDB.OpenDB("bugtong.db");
		myDB.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		myDB.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		myDB.CloseDB();
	}
	
	/// <summary>
	/// Picks the next riddle with rand and, if the player has no score row for it yet, inserts one
	/// as Active with the current timer.
	/// </summary>
	void sunod(){
		rand();		

		dbAccess myDB = GetComponent<dbAccess>();
		myDB.OpenDB("bugtong.db");				
		ArrayList rs = myDB.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		
		if(rs.Count < 1){
			myDB.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			myDB.CloseDB();
		}else{
			myDB.CloseDB();
		}
	}
	
	//hindi siya maguulit
	void rand(){
		// Redraws by recursion until the id differs from the current riddle and the player has no
		// Deactive row for it; the result stays in the static bugtong_nxt for the next-riddle
		// button.
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		
		if (bugtong_nxt == bugtong_id) {
			rand();
		} else {
			dbAccess myDB = GetComponent<dbAccess>();
			myDB.OpenDB("bugtong.db");				
			ArrayList rs = myDB.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			
			myDB.CloseDB();

			if (rs.Count > 0){
				rand();
			}
		}
	}
	
	/// <summary>
	/// Counts the player's Deactive rows at this level; at 50 or more the FindTheDiff scene is
	/// loaded, and sunod still runs afterwards either way.
	/// </summary>
	void chkBgtNum(){
		dbAccess myDB = GetComponent<dbAccess>();
		myDB.OpenDB("bugtong.db");				
		ArrayList rs = myDB.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		
		myDB.CloseDB();

		if (rs.Count >= 50){
			Application.LoadLevel("FindTheDiff");
		}
		
		sunod();
	}
}
