/*
 * Runs level 2, riddle 29. Start reads the riddle, its answer, the active profile's coins and the
 * saved time from bugtong.db. Update counts down and builds the answer from the slots' material
 * names. A match credits 5 points once, marks the riddle Deactive, prepares the next riddle
 * through chkBgtNum, sunod and rand, and starts the coin chain anim1 to anim6. Four filled slots
 * with a wrong answer play a sound and return the player-placed letters. Pausing or quitting saves
 * the time and coins.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;
 



public class bgt2_29 : MonoBehaviour {

	public TextMesh txtBugtong1;
	public Material empty_box; 

	string bugtong1;
	string word1;
	string ans;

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

	public static float myTimer = 300;


	/// <summary>
	/// This flag is static and is set back to true by the retrieve, skip and next scripts. It lets
	/// the correct clip play once and arms the wrong-answer check.
	/// </summary>
	public static bool audio_wrong=true;
	bool timer_start=true;
	bool anim_start=true;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];



	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level=2;
		bugtong_id=29;

		if(profile_check.narr_audio==true)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position); 
		}



		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		
		
		ArrayList bugtongs = db.SingleSelectWhere("level"+level+"_bugtong","*",
		                                          "bugtong"+level+"_id","=",bugtong_id.ToString());
		
		// Row values are read by position. Index 1 is the riddle text, whose LINE markers become
		// line breaks, and index 2 is the answer word.
		bugtong1 = bugtongs[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		
		
		word1 = bugtongs[2].ToString();
		
		
		ArrayList profile = db.SingleSelectWhere("player_profile","*",
		                                         "profile_status","=","'Active'");
		
		num_coin = int.Parse(profile[3].ToString());
		profile_id = profile[0].ToString();





		ArrayList bgt_times = db.SingleSelectWhereTwo("level"+level+"_score","*",
			                                          "profile_id","=",profile_id,
			                                          "bugtong"+level+"_id","=",bugtong_id.ToString());

		// Index 3 of this riddle's score row is the remaining time. It replaces the 300 default,
		// so the countdown resumes where it stopped.
		myTimer = float.Parse(bgt_times[3].ToString());

		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {

		txtCoins.text = num_coin.ToString();
		// PlayClipAtPoint spawns a temporary object named "One shot audio". Once none remains, the
		// scene's own source is set to half volume.
		if(!GameObject.Find("One shot audio")){
			audio.volume=0.5f;
		}

		if (timer_start==true)
		{
			if(myTimer>0)
			{
				myTimer-=Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// At zero the time-up scene is requested, but this method keeps running. The row's
			// time is therefore reset to 300 and remaining points are copied from levelscore1.
			if(myTimer<=0){
				
				Application.LoadLevel("timesup");

				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (300) where (profile_id = "+profile_id+") and (bugtong" + level + "_id = "+bugtong_id+")");

				db.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = "+profile_id);

				db.CloseDB();
				
				
			}
			

		}
		
		// Each slot adds the first character of its material name, so an empty slot adds 'e'.
		// Slots holding materials a, b, c and d give "abcd".
		ans = ltr[0].renderer.material.name.Substring(0,1)+
			  ltr[1].renderer.material.name.Substring(0,1)+
			  ltr[2].renderer.material.name.Substring(0,1)+
			  ltr[3].renderer.material.name.Substring(0,1);
		
		if(ans==word1)
		{
			// Time.time*0.005 grows with play time, so each frame closes a bigger share of the
			// gap. At 60 seconds t is 0.3, and from 200 seconds on it clamps to 1.
			correct_bg.transform.position = 
				Vector3.Lerp(correct_bg.transform.position, 
				             new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f),
				             Time.time*0.005f);
			
			timer_start=false;
			
			// Runs only on the first matching frame. It adds 5 to both point totals, stores the
			// time left and Deactive in the row, prepares the next riddle, and starts the coins
			// one second later.
			if(anim_start==true){
				
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");

				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong" + level + "_id = "+bugtong_id+")");
				db.CloseDB();
				
				
				chkBgtNum();
				Invoke("anim1",1f);
			}
			
			
			conf[0].enableEmission=true;
			conf[1].enableEmission=true;
			conf[2].enableEmission=true;
			
			if(audio_wrong==true){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position); 
				audio_wrong=false;
			}
			
			anim_start=false;

		}
		else if(audio_wrong==true && 
		        ltr[0].renderer.material.name.Substring(0,9)!="empty_box" && 
		        ltr[1].renderer.material.name.Substring(0,9)!="empty_box" && 
		        ltr[2].renderer.material.name.Substring(0,9)!="empty_box" && 
		        ltr[3].renderer.material.name.Substring(0,9)!="empty_box")
		{
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position); 
			bgt2_29_ltr_click.counter=0;
			
			// A choice is shown again if some slot that is still clickable, so not filled by a
			// hint, holds a letter with the same first character.
			for(int j=0;j<=7;j++)
			{
				for(int s = 0; s <= ltr.Length - 1; s++)
				{
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[j].renderer.material.name.Substring(0,1))
					{
						ltr_choices[j].renderer.enabled=true;
						ltr_choices[j].collider.enabled=true;
					}
				}
			}
			
			// Hint-filled slots have their collider off and keep their letters; only player-placed
			// slots are emptied.
			for(int k=0;k<=3;k++)
			{
				if(ltr[k].collider.enabled==true)
				{
					ltr[k].renderer.material=empty_box;
				}
			}
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}
	
	
	/// <summary>
	/// Each step waits 0.5 seconds, removes the previous coin and plays the next. num_coin rises by
	/// 5 about 3.5 seconds after the solve.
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
		num_coin+=5;
	}
	
	void OnApplicationPause()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong" + level + "_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = "+profile_id);
		
		db.CloseDB();
	}
	
	void OnApplicationQuit()
	{ 
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong" + level + "_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = "+profile_id);
		
		db.CloseDB();
	}
	
	/// <summary>
	/// Gives the riddle picked by rand an Active score row for this profile with the current time
	/// left, unless a row already exists.
	/// </summary>
	void sunod()
	{
		rand ();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");

		ArrayList bgt_num = db.SingleSelectWhereTwo("level"+level+"_score","*",
		                                            "profile_id","=",profile_check.user_id.ToString(),
		                                            "bugtong"+level+"_id","=",bugtong_nxt.ToString());
		
		if(bgt_num.Count<1){
			db.BasicQuery("insert into level"+level+"_score(" +
			              "profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)" +
			              "values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			
			
			db.CloseDB();
			
		}else
		{
			db.CloseDB();
		}
	}
	
	void rand(){
		
		// The upper bound is excluded. The current riddle and any already Deactive for this
		// profile are redrawn by recursion.
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);

		if(bugtong_nxt==bugtong_id){
			rand();
		}
		else
		{
			dbAccess db = GetComponent<dbAccess>();
			
			db.OpenDB("bugtong.db");
			
			ArrayList item = db.SingleSelectWhereThree("level"+level+"_score","*",
			                                           "profile_id","=",profile_check.user_id.ToString(),
			                                           "score"+level+"_status","=","'Deactive'",
			                                           "bugtong"+level+"_id","=",bugtong_nxt.ToString());
			
			db.CloseDB();
			
			if(item.Count>0){
				rand();
			}
			
		}
		
		
	} 
	
	void chkBgtNum(){
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		
		ArrayList lvl2 = db.SingleSelectWhereTwo("level"+level+"_score","*",
		                                         "profile_id","=",profile_check.user_id.ToString(),
		                                         "score"+level+"_status","=","'Deactive'");
		db.CloseDB ();
		
		// With fifty or more solved riddles in this level, the next game scene is requested; sunod
		// still runs either way.
		if(lvl2.Count>=50)
		{
			Application.LoadLevel("FindTheDiff");
		}
		
		sunod ();
	}
}
