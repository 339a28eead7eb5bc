/*
 * Runs one riddle screen with four letter slots. Start reads from bugtong.db the riddle text and
 * answer, the active profile's coins and id, and this riddle's saved countdown. Update then counts
 * down the timer and checks the slots against the answer on each frame. Other scripts read and
 * change its static fields. A correct answer awards five points, marks the score row 'Deactive',
 * chooses and prepares the next riddle through chkBgtNum, sunod and rand, and starts the anim1 to
 * anim6 coin chain. Pausing or quitting saves the remaining time and the coin count.
 */
using UnityEngine;
using System;
using System.Collections;
using Mono.Data.SqliteClient;
using System.Linq;

public class bgt5_10 : MonoBehaviour
{
	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1;
	string word1;
	private string ans;
	/// <summary>
	/// Seconds left. Start replaces the 150 with the value stored in this riddle's score row, and
	/// the pause, quit, skip and next-riddle code store it.
	/// </summary>
	public static float myTimer = 150;
	public TextMesh txtCoins, txtSeconds, txtSec;
	public GameObject correct_bg;
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	/// <summary>
	/// timer_start turns false on a correct answer, which freezes the countdown. anim_start lets
	/// the reward block run only on the first frame the answer matches.
	/// </summary>
	private bool timer_start = true;
	private bool anim_start = true;
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	public AudioClip narrator, wrong, correct;
	/// <summary>
	/// While true, a full wrong answer plays the wrong clip and a correct one plays the correct
	/// clip. It turns false after the correct clip; the retrieve script and the next-riddle button
	/// set it back to true.
	/// </summary>
	public static bool audio_wrong = true;

	void Start()
		{
		Screen.SetResolution( 480, 800, true );	
		txtCoins.renderer.material.color = Color.black;		
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 5; bugtong_id = 10;

		if(profile_check.narr_audio == true)
			{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
			}
		
		dbAccess db = GetComponent<dbAccess>();
        	db.OpenDB("bugtong.db");
        	
        	// Result columns are read by position: index 1 is the riddle text, with each "LINE"
        	// marker turned into a newline, and index 2 is the answer that Update compares
        	// against.
        	ArrayList dataList = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=",bugtong_id.ToString());
		bugtong1 = dataList[1].ToString();	
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");			
		word1 = dataList[2].ToString();			
		// In the active profile row, index 3 is parsed as the coin count and index 0 is the id
		// used in every later update. A non-numeric index 3 makes int.Parse throw.
		dataList = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(dataList[3].ToString());
		profile_id = dataList[0].ToString();
		
		// Index 3 of this player's score row for this riddle is the stored countdown, so a resumed
		// riddle continues from its saved time.
		dataList = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(dataList[3].ToString());

        	db.CloseDB();
		}

	void Update()
		{
		txtCoins.text = num_coin.ToString();

		if(!GameObject.Find("One shot audio"))
			{
			audio.volume = .5f;
			}
		
		//Timer mag-sstart yung time
		if(timer_start == true)
			{
			if (myTimer > 0)
				{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
				}
			// LoadLevel does not leave the method, so the stored time is reset to 150 and the rest
			// of Update still runs in this frame.
			if (myTimer <= 0)
				{
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = ("+150+") where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
				db.CloseDB();
				}
			}

		//sa game object na yun dun sa material yung letra nababasa.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1);
		// An empty slot adds "e", the first letter of empty_box, so ans can only equal the answer
		// once all five slots hold the right letters.
		if (ans == word1)
			{
			// The lerp factor is Time.time * 0.005, so it grows with time since the game started.
			// At 100 seconds the panel moves half the remaining distance each frame, and from 200
			// seconds on it snaps into place.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -.5258341f), Time.time * .005f);
			timer_start = false;
			// anim_start is cleared at the end of this frame, so the points, the 'Deactive' mark
			// and the next-riddle setup happen once, although the answer keeps matching on every
			// later frame.
			if (anim_start == true)
				{
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				// F0 rounds the remaining time, so 87.6 seconds is stored as 88.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0") + ", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				chkBgtNum();
				Invoke("anim1",1);
				}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;

			if(audio_wrong == true) //para di mag-uulit yung click audio
				{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
				}
			
			anim_start = false;
			} 

		//Audio para sa mga maling sagot
		else if ((audio_wrong == true) && (ltr[0].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[1].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[2].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[3].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[4].renderer.material.name.Substring(0,9) != "empty_box"))
			{
			// This branch runs only when all five slots hold letters and they do not spell the
			// answer. Each Substring(0,9) needs a material name at least nine characters long.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt5_10_ltr_click.counter = 0;
			//Para ibalik yung mga letra na chinichoose na sa gitna ng panel
			for (int i = 0; i <= 7; i++)
				{
				for (int s = 0; s <= ltr.Length - 1; s++)
				{
					// A choice tile is shown and made clickable again when its letter matches a
					// slot whose collider is still on. Hint-filled slots have the collider off, so
					// their letters stay in place.
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
					{
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
				}
			//Para ibalik yung putol-putol na kahon
			for (int i = 0; i <= 4; i++)
				{
				if (ltr[i].collider.enabled == true)
					{
					// Once the open slots are emptied, this branch cannot run again until they are
					// all refilled, so the wrong clip plays once per full attempt.
					ltr[i].renderer.material = empty_box;
					}
				}
			}
		
		//Pagpindot sa esc balik home na
		if (Input.GetKeyDown(KeyCode.Escape))
			{
			Application.LoadLevel ("main");
			}
		}

	/// <summary>
	/// Each step waits half a second, destroys the previous coin and plays the next one, so the
	/// five coins finish about three and a half seconds after a correct answer.
	/// </summary>
	void anim1()
		{
		coins[0].animation.Play();
		Invoke("anim2",.5f);
		}
	void anim2()
		{
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",.5f);
		}
	void anim3()
		{
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",.5f);
		}
	void anim4()
		{
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",.5f);
		}
	void anim5()
		{
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",.5f);
		}
	void anim6()
		{
		Destroy(coins[4]);
		// The database already got the +5 in Update; this adds the same five to the in-memory
		// count that txtCoins shows.
		num_coin = num_coin + 5;
		}
	/// <summary>
	/// Saves the rounded timer and the coin count as txtCoins shows it, which Update refreshes from
	/// num_coin on each frame.
	/// </summary>
	void OnApplicationPause()
		{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
		}
	void OnApplicationQuit()
		{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
		}
	/// <summary>
	/// Adds an 'Active' score row for the riddle rand picked, starting from the current remaining
	/// time, unless this player already has a row for it.
	/// </summary>
	void sunod()
		{
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList dataList = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		if (dataList.Count < 1)
			{
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
                	db.CloseDB();
			}
		else
			{
			db.CloseDB();
			}
		}
	/// <summary>
	/// bugtong_nxt is an int, so Random.Range uses its integer form, where the upper bound is
	/// excluded. The pick is drawn again by recursion when it equals the current riddle or is
	/// already 'Deactive' for this player.
	/// </summary>
	void rand()
		{
		bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id)
			rand();
		else
			{
			dbAccess db = GetComponent<dbAccess>();
		        db.OpenDB("bugtong.db");
		        ArrayList dataList = db.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), 
		        												"score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			db.CloseDB();
			if(dataList.Count > 0)
				rand();
			}
		}
	/// <summary>
	/// Counts this player's 'Deactive' riddles at this level. At 50 or more it loads Finish, but
	/// sunod still runs after that call.
	/// </summary>
	void chkBgtNum()
		{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList dataList = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), 
														"score"+level+"_status", "=", "'Deactive'");
		db.CloseDB();
		
		if(dataList.Count >= 50)
			Application.LoadLevel("Finish");
		
		sunod();
		}

	}
