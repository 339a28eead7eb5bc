/*
 * Runs the level 5, riddle 15 screen. At start it loads the riddle text, the eight-letter answer,
 * the active profile's coins and id, and the saved timer from bugtong.db. Each frame it counts
 * down, builds the player's answer from the first character of each slot's material, and rewards a
 * match once: 5 points, confetti, the coin animation chain and the choice of a next riddle. When
 * all eight slots are filled wrongly, it plays the wrong sound and returns unlocked letters to the
 * choices. Its static fields share profile, coins, level, ids and timer with the button and tile
 * scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt5_15 : MonoBehaviour
{	
	public TextMesh txtBugtong1;
	public static string profile_id;
	public static int num_coin;
	public Material empty_box;
	private string bugtong1;
	private string word1;
	private string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	/// <summary>
	/// Static ids and level are set in Start and read by the skip, susunod and hint scripts to
	/// build queries and scene names.
	/// </summary>
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	/// <summary>
	/// timer_start stops the countdown once solved; anim_start lets the reward block run only on
	/// the first frame the answer matches.
	/// </summary>
	bool timer_start = true;
	bool anim_start = true;
	
	/// <summary>
	/// Start replaces this default with the time stored in the score row.
	/// </summary>
	public static float myTimer = 150f;

	public AudioClip narrator;
	
	public AudioClip wrong;
	/// <summary>
	/// Gates both the correct and the wrong sound so each plays once per change; the slot and next
	/// scripts set it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	public AudioClip correct;
	
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	// Use this for initialization
	void Start ()
	{
		
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 5;
		bugtong_id = 15;
		
		if(profile_check.narr_audio == true)
		{
		AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		// Row values are read by position: index 1 is the riddle text, with "LINE" marking line
		// breaks, and index 2 is the answer word.
		ArrayList a = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString ());
		bugtong1 = a[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		
		word1 = a[2].ToString();
		
		// From the active profile, index 3 is parsed as the coin count and index 0 is kept as the
		// profile id.
		a = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(a[3].ToString());
		profile_id = a[0].ToString();
		
		
		// Index 3 of this profile's score row for the riddle holds the saved seconds.
		a = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(a[3].ToString());
		
		db.CloseDB();
		
	}
	
	// Update is called once per frame
	void Update ()
	{

		txtCoins.text = num_coin.ToString();
		
		// Music is set to half volume whenever no "One shot audio" object, the kind
		// PlayClipAtPoint creates, is present.
		if(GameObject.Find("One shot audio") == null)
		{
			audio.volume = 0.5f;
		}
		
		if (timer_start == true) {
			if (myTimer > 0) {
				myTimer = myTimer - Time.deltaTime; 
				txtSeconds.text = myTimer.ToString("F0");
			} 
				
			// When time runs out the timesup scene is requested, and the queries after it still
			// run in this call, storing 150 as the riddle's time.
			if (myTimer <= 0) { 
				Application.LoadLevel("timesup"); 
			 
				dbAccess db = GetComponent<dbAccess>();
				
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+ profile_id);
				db.CloseDB();
			} 
		}
			
		// An empty slot adds "e", the first letter of "empty_box"; for example slots k, a and six
		// empty ones give "kaeeeeee".
		ans = ltr[0].renderer.material.name.Substring (0,1) + ltr[1].renderer.material.name.Substring (0,1) + 
			  ltr[2].renderer.material.name.Substring (0,1) + ltr[3].renderer.material.name.Substring (0,1) +
			  ltr[4].renderer.material.name.Substring (0,1) + ltr[5].renderer.material.name.Substring (0,1) +
			  ltr[6].renderer.material.name.Substring (0,1) + ltr[7].renderer.material.name.Substring (0,1);
		
		if(ans == word1)
		{	
			// The Lerp factor is Time.time * 0.005, time since startup rather than since solving;
			// at 100 s each frame covers half the remaining distance.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325f * Mathf.Pow(10, -7), -6.589573f * Mathf.Pow(10, -7), -0.5258341f), Time.time * 0.005f);
			
			timer_start = false;
			
			// Runs once: adds 5 to total and remaining points, saves the finish time, marks this
			// riddle 'Deactive', picks the next riddle and starts the coins after 1 s.
			if (anim_start == true) {
				
				dbAccess db = GetComponent<dbAccess>();
				
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+ myTimer.ToString ("F0")  +", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				chkBgtNum();
					Invoke("anim1", 1f);
			} 
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			if (audio_wrong == true) {
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else
		{
			// Only when every slot is filled, none starting with "empty_box", and the answer still
			// differs.
			if ((audio_wrong == true) && ( ltr[0].renderer.material.name.Substring (0,9) != "empty_box" &&
					  ltr[1].renderer.material.name.Substring (0,9) != "empty_box" &&
					  ltr[2].renderer.material.name.Substring (0,9) != "empty_box" &&
					  ltr[3].renderer.material.name.Substring (0,9) != "empty_box" &&
					  ltr[4].renderer.material.name.Substring (0,9) != "empty_box" &&
					  ltr[5].renderer.material.name.Substring (0,9) != "empty_box" &&
					  ltr[6].renderer.material.name.Substring (0,9) != "empty_box" &&
					  ltr[7].renderer.material.name.Substring (0,9) != "empty_box")) {

				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				// Resets the shared click count that bgt5_15_ltr_click caps at 4.
				bgt5_15_ltr_click.counter = 0;
				// A choice reappears if any still-unlocked slot holds a letter with its first
				// character. Hint slots have their collider off, so their letters stay placed. Two
				// choices with the same letter both reappear if either is in a slot.
				for (int x = 0; x <= 7; x++) {
					for (int s = 0; s <= ltr.Length - 1; s++) {
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
							ltr_choices[x].renderer.enabled = true;
							ltr_choices[x].collider.enabled = true;
						}
					}
					} 
			
				// Then every unlocked slot is emptied; hint-locked slots keep their letter.
				for (int y = 0; y <= 7; y++) 
				{
					if (ltr[y].collider.enabled == true) 
					{
						ltr[y].renderer.material = empty_box;
						}
				}
			}
		}
		

			if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
	}
	
	
	/// <summary>
	/// anim1 to anim6 chain through Invoke at 0.5 s steps. Each step destroys the previous coin and
	/// plays the next, so anim6 runs about 3.5 s after solving.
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
	
	void anim6()
	{
	Destroy(coins[4]);
	// Only the in-memory count rises; the database received its +5 when the answer matched.
	num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Saves the remaining time and the coin count currently shown in txtCoins.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess db = GetComponent<dbAccess>();
		
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString ("F0") +"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+ profile_id);
				db.CloseDB();
	}
	
	void OnApplicationQuit()
	{
		dbAccess db = GetComponent<dbAccess>();
		
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString ("F0") +"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+ profile_id);
				db.CloseDB();
	}
	
	/// <summary>
	/// Picks the next riddle with rand. If this user has no score row for it yet, it inserts an
	/// 'Active' one with the current timer; susunod later loads that riddle.
	/// </summary>
	void sunod()
	{
		rand ();
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		ArrayList a = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString ());
		if(a.Count < 1)
		{
		db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)" +
									"values("+ profile_check.user_id +", "+bugtong_nxt+", '"+ myTimer.ToString ("F0") +"', 'Active')");
		db.CloseDB();
		}
		else
		{
		db.CloseDB();
		}
		
	}
	
	/// <summary>
	/// Draws again, by recursion with a fresh query each time, until the id differs from this
	/// riddle and has no 'Deactive' row for the user.
	/// </summary>
	void rand ()
	{
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id)
		{
			rand ();
		}
		else
		{
			dbAccess db = GetComponent<dbAccess>();
		
			db.OpenDB("bugtong.db");
			ArrayList a = db.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", ""+profile_check.user_id+"", "score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", ""+bugtong_nxt+"");
			db.CloseDB();
			
				if(a.Count > 0)
				{
				rand ();
				}
		}
	}

	/// <summary>
	/// Counts this user's 'Deactive' rows for the level. At 50 or more it requests the Finish
	/// scene, but sunod still runs afterwards.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
		
			db.OpenDB("bugtong.db");
			ArrayList a = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", ""+profile_check.user_id+"", "score"+level+"_status", "=", "'Deactive'");
			db.CloseDB();
			
				if(a.Count >= 50)
				{
				Application.LoadLevel("Finish");
				}

		sunod ();
	}
}
