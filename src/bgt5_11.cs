/*
 * Runs the riddle screen for riddle 11 of level 5, with four letter slots. Start loads the riddle
 * text, answer, profile coins and id, and the saved countdown. Update runs the timer and compares
 * the four slots with the answer on each frame. A match awards five points once, marks the score
 * row 'Deactive', prepares a random next riddle and plays the coin animation. Other scripts share
 * its static fields, such as num_coin, bugtong_nxt and audio_wrong.
 */
using UnityEngine;
using System;
using System.Collections;
using Mono.Data.SqliteClient;
using System.Linq;

public class bgt5_11 : MonoBehaviour
{
	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1;
	string word1;
	private string ans;
	public static float myTimer = 150;
	public TextMesh txtCoins, txtSeconds, txtSec;
	public GameObject correct_bg;
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	/// <summary>
	/// Four slots, so ans and the wrong-answer reset below handle four letters.
	/// </summary>
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	private bool timer_start = true;
	/// <summary>
	/// anim_start limits the reward block to the first matching frame, and timer_start stops the
	/// countdown after a correct answer.
	/// </summary>
	private bool anim_start = true;
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	public AudioClip narrator, wrong, correct;
	public static bool audio_wrong = true;

	void Start()
		{
		Screen.SetResolution( 480, 800, true );	
		txtCoins.renderer.material.color = Color.black;		
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 5; bugtong_id = 11;

		if(profile_check.narr_audio == true)
			{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
			}
		
		dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");
        	
        // Column 1 is the riddle text, with "LINE" turned into a newline, and column 2 is the
        // answer word.
        ArrayList dataList = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=",bugtong_id.ToString());
		bugtong1 = dataList[1].ToString();	
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");			
		word1 = dataList[2].ToString();			
		// The active profile row gives coins at index 3, parsed with int.Parse, and the id at
		// index 0, which every later query uses.
		dataList = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(dataList[3].ToString());
		profile_id = dataList[0].ToString();
		
		dataList = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		// The stored countdown in column 3 lets a returning player resume this riddle with the
		// time they had left.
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
				// A frame that takes the timer below zero, such as 0.3 minus 0.5, triggers the
				// times-up block in that same frame.
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
				}
			if (myTimer <= 0)
				{
				// The score time is written back as 150 after the scene load is requested; the
				// method keeps running to its end.
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = ("+150+") where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
				db.CloseDB();
				}
			}

		//sa game object na yun dun sa material yung letra nababasa.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1);
		// Each slot gives the first character of its material name, and an empty slot gives "e"
		// from empty_box.
		if (ans == word1)
			{
			// Time.time * 0.005 reaches 1 at 200 seconds since start, after which the panel jumps
			// straight to its target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -.5258341f), Time.time * .005f);
			timer_start = false;
			if (anim_start == true)
				{
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				// The remaining time is stored rounded, so 41.5 is written as 42.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0") + ", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				chkBgtNum();
				Invoke("anim1",1);
				}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;

			// audio_wrong going false here stops the correct clip from replaying on later frames.
			if(audio_wrong == true) //para di mag-uulit yung click audio
				{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
				}
			
			anim_start = false;
			} 

		//Audio para sa mga maling sagot
		else if ((audio_wrong == true) && (ltr[0].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[1].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[2].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[3].renderer.material.name.Substring(0,9) != "empty_box"))
			{
			// Runs when all four slots are filled but wrong. Each Substring(0,9) requires a
			// material name of at least nine characters.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt5_11_ltr_click.counter = 0;
			//Para ibalik yung mga letra na chinichoose na sa gitna ng panel
			for (int i = 0; i <= 7; i++)
				{
				for (int s = 0; s <= ltr.Length - 1; s++)
				{
					// Only slots with their collider still on give their letter back; hint-placed
					// letters stay.
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
					{
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
				}
			//Para ibalik yung putol-putol na kahon
			for (int i = 0; i <= 3; i++)
				{
				if (ltr[i].collider.enabled == true)
					{
					// Clearing only the open slots means this branch waits until they are all
					// filled again.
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
	/// Half-second steps destroy each coin and start the next, ending with five added to num_coin
	/// in anim6.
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
		// Only the in-memory count changes here; Update already added the five in the database.
		num_coin = num_coin + 5;
		}
	/// <summary>
	/// The coin count is saved from txtCoins text, which matches num_coin as of the last frame.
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
	/// Inserts an 'Active' row for the next riddle, using the current remaining time, only if this
	/// player has no row for it.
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
	void rand()
		{
		// The integer Random.Range excludes bgtLast. Picks that equal this riddle, or are already
		// 'Deactive', recurse for a new draw.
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
	/// Fifty or more 'Deactive' riddles load Finish, but the next riddle is still prepared
	/// afterwards.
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
