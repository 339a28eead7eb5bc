/*
 * Runs riddle 18 of level 3. Start reads the riddle text and answer word, the active profile's
 * coins and this puzzle's saved time from bugtong.db. Each frame, Update counts the time down and
 * builds the player's answer from the six slots. A correct answer saves points once, registers the
 * next puzzle and plays a coin animation chain. A full but wrong answer plays a sound and sends
 * the letters back. The static fields are shared with the hint, letter, skip and next-button
 * scripts, and pausing or quitting writes the time and coins back.
 */
using UnityEngine;
using System.Collections;
using System;
using Mono.Data.SqliteClient;

public class bgt3_18: MonoBehaviour 
{
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	string bugtong1;
	string word1;
	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	public GameObject correct_bg;
	
	bool timer_start = true;
	bool anim_start = true;
	
	public static string profile_id;
	public static int num_coin;
	
	public static int bugtong_id;
	public static int bugtong_nxt;
	
	public static int level;
	
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[]conf = new ParticleSystem[3];
	/// <summary>
	/// Starts at 250 but is overwritten in Start from the saved score row; it is static so skip and
	/// sunod can store the remaining time.
	/// </summary>
	public static float myTimer = 250;
	
	public GameObject[] ltr_choices = new GameObject[8];


	//==================================================
	// Use this for initialization
	void Start () 
	{
		Screen.SetResolution(480, 800, true);
		
		level = 3;
		bugtong_id = 18;
		
		if (profile_check.narr_audio==true)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		
		dbAccess db = gameObject.GetComponent<dbAccess> ();
		db.OpenDB("bugtong.db");
		
		
		ArrayList a = new ArrayList ();
		
		a = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		// The code reads column 1 of the riddle row as the text, with LINE markers turned into
		// line breaks, and column 2 as the answer word.
		bugtong1 = a[1].ToString();
		txtBugtong1.text = bugtong1.Replace ("LINE", "\n");
		word1 = a[2].ToString();
		
		
		a = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		// The code reads column 3 of the active profile row as the coin count and column 0 as the
		// profile id.
		num_coin = int.Parse(a[3].ToString());
		profile_id = a[0].ToString();
		
		
		a = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id,
		                            "bugtong"+level+"_id", "=", bugtong_id.ToString());
		
		
		// Start needs a score row for this profile and puzzle to exist already, such as the one
		// inserted by skip or sunod; its column 3 holds the remaining time.
		myTimer = float.Parse(a[3].ToString());
		
		
		db.CloseDB();
		
	}
	
	//==================================================
	public static bool audio_wrong=true;
	
	// Update is called once per frame
	void Update () 
	{
		
		txtCoins.text = num_coin.ToString();
		
		// PlayClipAtPoint creates a temporary object named One shot audio, so the scene's own
		// audio source is set to half volume while no such clip exists.
		if(GameObject.Find("One shot audio")==false)
		{
			audio.volume = 0.5f;
		}
		
		
		if (timer_start == true)
		{
			if (myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// On time-up the timesup scene is requested and the row's time column is set to 250;
			// remain points are copied from the levelscore2 column.
			if (myTimer <= 0)
			{
				Application.LoadLevel("timesup");
				
				dbAccess db = gameObject.GetComponent<dbAccess> ();
				db.OpenDB ("bugtong.db");
				
				
				db.BasicQuery ("update level" + level + "_score set score"+level+"_time = (250) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				
				db.BasicQuery ("update player_profile set profile_remain_points = levelscore2 where profile_id = " + profile_id);
				
				db.CloseDB();
			}
			
		}
		
		// Each slot adds the first letter of its material name, and an empty slot adds e from
		// empty_box; the answer matches only when all six letters equal word1.
		ans = ltr[0].renderer.material.name.Substring(0,1)+
			ltr[1].renderer.material.name.Substring(0,1)+
				ltr[2].renderer.material.name.Substring(0,1)+
				ltr[3].renderer.material.name.Substring(0,1)+
				ltr[4].renderer.material.name.Substring(0,1)+
				ltr[5].renderer.material.name.Substring(0,1);
		
		if(ans == word1)
		{
			// Lerp clamps its t value to 1, and t is Time.time times 0.005, so the panel moves
			// closer every frame and sits at the target once Time.time reaches 200.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.00000048325f, -0.0000006589573f, -0.5258341f), Time.time * 0.005F);
			timer_start = false;
			
			
			// anim_start is cleared at the end of this branch, so the +5 award, the Deactive
			// status with the saved time, and chkBgtNum run only once per solved puzzle.
			if (anim_start == true)
			{
				dbAccess db = gameObject.GetComponent<dbAccess> ();
				db.OpenDB ("bugtong.db");
				
				
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				
				db.BasicQuery ("update level" + level + "_score set score"+level+"_time = " + myTimer.ToString("F0") + ", score"+level+"_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				
				db.CloseDB();
				
				chkBgtNum();
				
				
				// The coin animations run one after another: anim1 fires after 1 s and each later
				// step fires 0.5 s after the one before, so anim6 adds the 5 coins to num_coin at
				// 3.5 s.
				Invoke("anim1", 1);
				
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			
			// audio_wrong works as a play-once flag for the correct sound. Clearing it also blocks
			// the wrong sound until a letter is taken back or the next button sets it again.
			if(audio_wrong == true)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false;
			
		}
		else
		{

			// This branch is reached only when the answer is wrong and no slot is empty.
			if(ltr[0].renderer.material.name.Substring(0,9)!="empty_box" &&
			   ltr[1].renderer.material.name.Substring(0,9)!="empty_box" &&
			   ltr[2].renderer.material.name.Substring(0,9)!="empty_box" &&
			   ltr[3].renderer.material.name.Substring(0,9)!="empty_box" && 
			   ltr[4].renderer.material.name.Substring(0,9)!="empty_box" &&
			   ltr[5].renderer.material.name.Substring(0,9)!="empty_box"
			   )
			   {

			   	if(audio_wrong == true)
			   	{
					AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				
					// The letter counter goes back to 0 because the player's letters are about to
					// be returned.
					bgt3_18_ltr_click.counter = 0;

					// Slots filled by a hint have their collider disabled, so only letters the
					// player placed are matched. Matching uses first letters only, so every choice
					// whose letter appears in such a slot is shown again.
					for(int j=0;j<=7;j++)
					{
						for(int s = 0; s <= ltr.Length - 1; s++)
						{
							if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[j].renderer.material.name.Substring(0,1))
							{
								ltr_choices[j].renderer.enabled = true;
								ltr_choices[j].collider.enabled = true;
							}
						}
					}

					// The player-filled slots are emptied after their tiles are restored; hint
					// letters stay in place.
					for(int i=0;i<=5;i++)
					{
						if(ltr[i].collider.enabled==true)
						{
							ltr[i].renderer.material = empty_box;
						}

					}

			   	}

			   
			}
		
		}
		

		
		// Escape goes back to the main scene at any point, including during the timer.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
		
	}
	
	//==================================================
	
	void anim1()
	{
		coins[0].animation.Play();
		Invoke ("anim2", .5f);
	}
	
	void anim2()
	{
		Destroy (coins[0]);
		coins[1].animation.Play();
		Invoke ("anim3", .5f);
	}
	
	void anim3()
	{
		Destroy (coins[1]);
		coins[2].animation.Play();
		Invoke ("anim4", .5f);
	}
	
	void anim4()
	{
		Destroy (coins[2]);
		coins[3].animation.Play();
		Invoke ("anim5", .5f);
	}
	
	void anim5()
	{
		Destroy (coins[3]);
		coins[4].animation.Play();
		Invoke ("anim6", .5f);
	}
	
	void anim6()
	{
		Destroy (coins[4]);
		num_coin = num_coin + 5;
	}
	
	//==================================================
	void OnApplicationPause()
	{
		
		dbAccess db = gameObject.GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		
		
		// The time is stored as quoted text, and the coin count comes from txtCoins, which Update
		// refreshes from num_coin every frame.
		db.BasicQuery ("update level" + level + "_score set score"+level+"_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		
		db.CloseDB();
		
	}
	
	//==================================================
	
	void OnApplicationQuit()
	{
		
		dbAccess db = gameObject.GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		
		
		db.BasicQuery ("update level" + level + "_score set score"+level+"_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		
		db.CloseDB();
		
	}
	
	//==================================================
	void sunod()
	{
		// Picks the next puzzle and inserts an Active score row for it with the remaining time,
		// unless a row exists already. This makes sure the next scene's Start finds a row to read.
		rand ();
		
		dbAccess db = gameObject.GetComponent<dbAccess> ();
		db.OpenDB("bugtong.db");    

		ArrayList a = new ArrayList ();
		
		a = db.SingleSelectWhereTwo("level"+level+"_score", "*", 
		                            "profile_id", "=", profile_check.user_id.ToString(),
		                            "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		
		if(a.Count<1)
		{
			db.BasicQuery ("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			
			db.CloseDB();
		}
		else
		{
			db.CloseDB();
		}
	}
	
	void rand()
	{
		// Rerolls recursively until the number is neither the current puzzle nor one this player
		// already has as Deactive; the susunod button later loads the result.
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id)
		{
			rand ();
		}
		
		else
		{
			
			
			dbAccess db = gameObject.GetComponent<dbAccess> ();
			db.OpenDB("bugtong.db");            
			
			ArrayList a = new ArrayList ();
			
			
			a = db.SingleSelectWhereThree("level"+level+"_score", "*",
			                              "profile_id", "=", profile_check.user_id.ToString(), 
			                              "score"+level+"_status", "=", "'Deactive'",
			                              "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			
			db.CloseDB();
			
			
			if(a.Count>0)
			{
				rand ();
			}
		}
		
	}
	
	/// <summary>
	/// Counts the player's Deactive rows for this level, and at 50 or more requests the ClickTimes
	/// scene. sunod still runs afterwards in either case.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = gameObject.GetComponent<dbAccess> ();
		db.OpenDB("bugtong.db");
		
		ArrayList a = new ArrayList ();
		
		
		a = db.SingleSelectWhereTwo("level"+level+"_score", "*", 
		                            "profile_id", "=", profile_check.user_id.ToString(), 
		                            "score"+level+"_status", "=", "'Deactive'");
		
		db.CloseDB();
		
		if(a.Count>=50)
		{
			Application.LoadLevel ("ClickTimes");
		}
		sunod ();
	}
}
