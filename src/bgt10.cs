/*
 * Runs one four-letter riddle screen. Start reads the riddle, its answer, the Active profile and
 * the saved countdown from bugtong.db. Update then counts down, spells a word from the slots'
 * material names and compares it with the answer. A match freezes the timer, scores once, queues
 * the next riddle and starts a chained coin animation, while four wrong letters go back to the
 * choices. The public statics are read and written by the hint, letter, skip and susunod scripts.
 */
using UnityEngine;
using System.Collections;
public class bgt10 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	private string bugtong1;
	private string word1, ans;
	public TextMesh txtCoins,txtSeconds,txtSec;
	public GameObject correct_bg;
	public static string profile_id; public static int num_coin;
	/// <summary>
	/// level goes into table and column names, e.g. 1 gives level1_score and score1_time; rand
	/// fills bugtong_nxt.
	/// </summary>
	public static int bugtong_id, bugtong_nxt, level;
	public AudioClip narrator,wrong,correct;
	
	/// <summary>
	/// With timer_start false, myTimer stays at the finishing time; anim_start limits scoring to
	/// the first solved frame.
	/// </summary>
	private bool timer_start = true, anim_start = true;
	
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	private void Start () {
		Screen.SetResolution(480,800,true);
		txtCoins.renderer.material.color = Color.black;txtSeconds.renderer.material.color = Color.black;txtSec.renderer.material.color = Color.black;
		level = 1;
		bugtong_id = 10; // <-- ID NG BUGTONG
		if (profile_check.narr_audio) {
			AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>(); db.OpenDB("bugtong.db");
		// Index 1 holds the riddle text, with LINE marking line breaks; index 2 holds the answer
		// word.
		ArrayList entry1 = db.SingleSelectWhere ("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString ());
		bugtong1 = entry1 [1].ToString ();
		txtBugtong1.text = bugtong1.Replace ("LINE", "\n");
		word1 = entry1 [2].ToString ();
		entry1 = db.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse (entry1 [3].ToString ()); profile_id = entry1 [0].ToString ();
		
		// Index 3 of this profile's score row replaces the 350 default as the starting countdown.
		entry1 = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		myTimer = float.Parse(entry1[3].ToString());
		db.CloseDB();
	}
	public static float myTimer = 350;
	/// <summary>
	/// Cleared once the correct sound plays; bgt10_ltr_retrieve and bgt10_susunod set it true
	/// again.
	/// </summary>
	public static bool audio_wrong = true;
	void Update () {
		txtCoins.text = num_coin.ToString();
		audio.volume = 0.5f;
		if (!GameObject.Find("One shot audio")) {
			audio.volume = 0.5f;
		}
		
		// COUNTDOWN TIMER
		if(timer_start == true) {
			if (myTimer > 0) {
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
				
			}
			// On expiry, the saved time for this riddle goes back to 350 and the remaining points
			// go to 0.
			if (myTimer <= 0) {
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>(); db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		
		// SOLUTION
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1);
		if(ans == word1){
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.00000048325f , -0.0000006589573f,-0.5258341f), Time.time * 0.005f);
			timer_start = false;
			if (anim_start) {
				dbAccess db = GetComponent<dbAccess>(); db.OpenDB("bugtong.db");
				// Adds 5 to total and remaining points and stores the time rounded by F0, e.g.
				// 123.6 as 124, marked Deactive so rand and skip pass it over.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+ profile_id +"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				chkBgtNum();
				Invoke("anim1",1);
			}
			conf[0].enableEmission = true;conf[1].enableEmission = true;conf[2].enableEmission = true;
			if (audio_wrong) {
				audio.Stop();
				AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		} 
		// 4 LETTERS
		else if (audio_wrong &&
				 ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && 
				 ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && 
				 ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && 
				 ltr[3].renderer.material.name.Substring(0,9) != "empty_box") 
		{
			AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);
			bgt10_ltr_click.counter = 0;
			// Hint letters have their collider off, so only clicked letters return: each choice
			// whose first letter matches one is shown again, and those slots go back to empty_box.
			for (int z = 0; z <= 7; z++) {
				for (int s = 0; s <= ltr.Length - 1; s++) {
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[z].renderer.material.name.Substring(0,1)) {
						ltr_choices[z].renderer.enabled = true;
						ltr_choices[z].collider.enabled = true;
					}
				}
			}
			for (int b = 0; b <= 3; b++) {
				if (ltr[b].collider.enabled == true) {
					ltr[b].renderer.material = empty_box;
				}
			}
		}
		
		// BACK BUTTON ANDROID
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}
	/// <summary>
	/// anim1 runs 1 s after solving; each later step, 0.5 s apart, removes one coin and plays the
	/// next, so anim6 adds the 5 coins at 3.5 s.
	/// </summary>
	private void anim1() {
		coins[0].animation.Play(); Invoke("anim2",0.5f);
	}
	private void anim2() {
		Destroy(coins[0]); coins[1].animation.Play(); Invoke("anim3",0.5f);
	}
	private void anim3() {
		Destroy(coins[1]); coins[2].animation.Play(); Invoke("anim4",0.5f);
	}
	private void anim4() {
		Destroy(coins[2]); coins[3].animation.Play(); Invoke("anim5",0.5f);
	}
	private void anim5() {
		Destroy(coins[3]); coins[4].animation.Play(); Invoke("anim6",0.5f);
	}
	private void anim6() {
		Destroy(coins[4]); num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Saves the running time and the remaining points as shown in the coin text.
	/// </summary>
	void OnApplicationPause() {
		dbAccess db = GetComponent<dbAccess>(); db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	void OnApplicationQuit() {
		dbAccess db = GetComponent<dbAccess>(); db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}	
	/// <summary>
	/// Inserts an Active score row for the riddle rand picked, carrying the current time, unless a
	/// row already exists.
	/// </summary>
	private void sunod() { rand ();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList entry1 = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if (entry1.Count < 1) {
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+ profile_check.user_id +", "+ bugtong_nxt +", '"+ myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB();
		} else {
			db.CloseDB();
		}
	}
	/// <summary>
	/// Draws again while the pick is the current riddle or one this user has marked Deactive.
	/// </summary>
	private void rand() {
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id) { rand ();
		} else {
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList entry1 = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if (entry1.Count > 0) { rand (); }
		}
	}
	/// <summary>
	/// At 50 or more Deactive rows for this user, BatoPik is loaded, and sunod is still called.
	/// </summary>
	private void chkBgtNum() {
		dbAccess db = GetComponent<dbAccess>(); db.OpenDB("bugtong.db");
		ArrayList entry1 = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		if (entry1.Count >= 50) { Application.LoadLevel("BatoPik"); }
		sunod();
	}
}
