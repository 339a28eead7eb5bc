/*
 * Runs riddle 22 with eight answer slots. Start reads the text, answer, active profile coins and
 * saved time. Update counts down and builds an eight-letter guess. On a match it credits 5 points,
 * marks the riddle 'Deactive', picks the next one and plays the coin chain. A full wrong guess
 * returns letters placed by the player. Static fields are shared with the scripts that serve this
 * screen.
 */
using UnityEngine;
using System.Collections;

public class bgt22 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	/// <summary>
	/// Riddle text from column 1; "LINE" markers turn into line breaks for display.
	/// </summary>
	string bugtong1;
	/// <summary>
	/// Answer from column 2, compared with the eight-letter string in ans.
	/// </summary>
	string word1;
	
	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	/// <summary>
	/// Cleared on a correct answer, which freezes the countdown.
	/// </summary>
	bool timer_start = true;
	/// <summary>
	/// Makes the scoring, next-riddle pick and coin chain run on the first matching frame only.
	/// </summary>
	bool anim_start = true;
	/// <summary>
	/// Eight slots here. The answer string, the full-board check and the reset loop all index 0 to
	/// 7.
	/// </summary>
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] coins = new GameObject[5];
	
	public GameObject correct_bg;
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	/// <summary>
	/// Seconds left, replaced in Start by the saved value for this profile and riddle.
	/// </summary>
	public static float myTimer = 350;
		
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	/// <summary>
	/// Sound gate. It is cleared after the correct sound and set again by other scripts.
	/// </summary>
	public static bool audio_wrong = true;
	
	void Start()
	{
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 1;
		bugtong_id = 22;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		// With level 1 this reads table "level1_bugtong" where "bugtong1_id" equals 22.
		ArrayList table = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		bugtong1 = table[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = table[2].ToString();
		
		// Uses the row whose profile_status is 'Active': column 0 is the id and column 3 is the
		// coins.
		table = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(table[3].ToString());
		profile_id = table[0].ToString();
		
		// Column 3 of the score row is the remaining time saved for this riddle.
		table = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		myTimer = float.Parse (table[3].ToString());
		
		db.CloseDB();
	}

	void Update()
	{
		txtCoins.text = num_coin.ToString();
		
		audio.volume = 0.5f;
		
		if(!GameObject.Find ("One shot audio"))
		{
			audio.volume = 0.5f;
		}
		
		if(timer_start){
			if(myTimer > 0)
			{
		       // Counts down by frame time and shows whole seconds, so 7.4 displays as "7".
		       myTimer -= Time.deltaTime;
		       txtSeconds.text = myTimer.ToString("F0");
			}
		
			if (myTimer <= 0) 
			{ 
				// After the load call, the saved time is set to 350 and remaining points to 0 for
				// this profile.
				Application.LoadLevel("timesup");
				
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB ("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		
     	// First letter of each of the eight slot materials. An empty slot adds 'e' from
     	// "empty_box".
     	ans = ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)
		+ltr[2].renderer.material.name.Substring(0,1)+ltr[3].renderer.material.name.Substring(0,1)
		+ltr[4].renderer.material.name.Substring(0,1)+ltr[5].renderer.material.name.Substring(0,1)
		+ltr[6].renderer.material.name.Substring(0,1)+ltr[7].renderer.material.name.Substring(0,1);

		
		//CORRECT
		if(ans == word1){
			// The factor is Time.time times 0.005, clamped by Lerp. At 40 s the banner closes 20%
			// of the gap per frame.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time*0.005f);
			timer_start = false;
			
			if(anim_start){
				// Runs once: credits 5 points, stores the rounded time and 'Deactive', then
				// chooses the next riddle and starts the coins after 1 s.
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB ("bugtong.db");	
				
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				chkBgtNum ();
				Invoke ("anim1", 1);			
			}

			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			// The correct sound plays once per solve, and clearing the gate also keeps the wrong
			// branch shut.
			if(audio_wrong)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[1].renderer.material.name.Substring(0, 9) != "empty_box"
			&& ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[3].renderer.material.name.Substring(0, 9) != "empty_box"
			&& ltr[4].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[5].renderer.material.name.Substring(0, 9) != "empty_box"
			&& ltr[6].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[7].renderer.material.name.Substring(0, 9) != "empty_box")
		{
			// The board is full and wrong: play the wrong sound and reset this screen's tutorial
			// counter.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt22_ltr_click.counter = 0;
			
			 // Shows a choice button again when a slot with an enabled collider holds its letter.
			 // Hint-placed slots have disabled colliders and keep their letters.
			 for(int x = 0; x <= 7; x++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
						ltr_choices[x].renderer.enabled = true;
						ltr_choices[x].collider.enabled = true;
					}
				}
			}

			
			// Empties the user-filled slots only after the loop above has read their letters.
			for(int x = 0; x<=7; x++)
			{
				if(ltr[x].collider.enabled == true)
				{
					ltr[x].renderer.material = empty_box;
				}
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}
	
	
	//ANIMATION OF COIN
	void anim1()
	{
		// Coin steps are spaced 0.5 s apart, so the five coins finish 3.5 s after the match.
		coins[0].animation.Play();
		Invoke ("anim2", 0.5f);
	}
	void anim2()
	{
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke ("anim3", 0.5f);
	}
	void anim3()
	{
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke ("anim4", 0.5f);
	}
	void anim4()
	{
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke ("anim5", 0.5f);
	}
	void anim5()
	{
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke ("anim6", 0.5f);	
	}
	void anim6()
	{
		Destroy(coins[4]);
		// The in-memory coin count catches up with the +5 already written to the database.
		num_coin = num_coin + 5;
	}
	
	
	
	/// <summary>
	/// On pause, writes the rounded time and the displayed coin text back to the database.
	/// </summary>
	void OnApplicationPause () {	
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	/// <summary>
	/// Performs the same save when the app quits.
	/// </summary>
	void OnApplicationQuit () {	
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	//CHECK IF IS NEXT BUGTONG IS EXISTING OR NOT	
	void sunod(){
		// After rand picks an id, an 'Active' row is added for it only if this user has none.
		rand ();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList table = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		
		if (table.Count < 1) {
			db.BasicQuery ("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB ();	
			} else {
			db.CloseDB ();
		}
	}
	
	//CHECK IF IS NEXT BUGTONG HAS BEEN PLAYED OR NOT	
	void rand(){
		// Ids drawn are 1 to bgtLast-1. The method draws again when it hits riddle 22 or any
		// riddle this user has marked 'Deactive'.
		bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id){
			rand ();		
		}else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB ("bugtong.db");
			ArrayList table = db.SingleSelectWhereThree ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status","=","'Deactive'","bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			db.CloseDB();
			if(table.Count > 0){
				rand ();
			}
		}
	}

	//CHECK IF PATFORM IS FINISHED OR NOT	
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		// Counts this user's 'Deactive' rows. At 50 or more it loads "BatoPik", and sunod still
		// runs after that check.
		ArrayList table = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		
		
		if(table.Count >= 50){
			 Application.LoadLevel ("BatoPik");		
		}
		sunod();
	}
}
