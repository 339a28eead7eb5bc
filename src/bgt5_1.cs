/*
 * Runs one riddle scene. Start reads the riddle text and answer, the active profile's coins and
 * the saved seconds left from bugtong.db. Each frame, Update counts the timer down and builds an
 * answer from the first letter of each of the eight boxes' material names, then compares it with
 * the stored word. A win credits five points, marks the riddle 'Deactive', reserves the next
 * riddle and starts a timed coin animation chain. A full but wrong answer sends the letters back.
 * Static fields share the level, ids, coins, timer and audio flag with the button scripts.
 */
using UnityEngine;
using System;
using System.Linq;

public class bgt5_1 : MonoBehaviour {
	/// <summary>
	/// Cleared on a win, which stops both the countdown and the time-out check.
	/// </summary>
	bool timer_start = true;
	public TextMesh txtBugtong1;
	string bugtong1;
	public Material empty_box;

	/// <summary>
	/// Holds the seconds left. Start overwrites it with the saved value, and the skip button copies
	/// it into the next riddle's row.
	/// </summary>
	static public float myTimer = 150;
	string word1;
	string ans;
	public GameObject[] ltr = new GameObject[8];
	public TextMesh txtCoins;
	public GameObject[] coins = new GameObject[5];
	
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject correct_bg;
	/// <summary>
	/// Update enters the win branch on every frame once the answer matches, so this flag keeps the
	/// database writes and the animation chain to a single run.
	/// </summary>
	bool anim_start = true;
	public static string profile_id;
	public static  int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	/// <summary>
	/// Gates both the win sound and the wrong-answer reset. Taking a letter back out of a box or
	/// pressing next sets it to true again.
	/// </summary>
	static public bool audio_wrong = true; 
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;

	/// <summary>
	/// Matched to boxes by the first letter of their material names when a wrong answer is cleared.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];

	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 5;
		bugtong_id = 1;
		if(profile_check.narr_audio == true)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
		db.OpenDB("bugtong.db");
		// In the riddle row, column 1 is the text, with "LINE" markers turned into line breaks,
		// and column 2 is the answer word.
		var dbq = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		bugtong1 = dbq[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = dbq[2].ToString();

		// Uses the first row with an 'Active' profile status: column 0 is the profile id and
		// column 3 the remaining coins.
		dbq = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(dbq[3].ToString());
		profile_id = dbq[0].ToString();

		dbq = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 3 of this riddle's score row holds the saved seconds, which replace the 150
		// default.
		myTimer = float.Parse(dbq[3].ToString()); //get data from database

		db.CloseDB();
	}

	// Update is called once per frame
	void Update () {

		txtCoins.text = num_coin.ToString();
		// Background music is set to half volume whenever no "One shot audio" object, the kind
		// PlayClipAtPoint creates, exists in the scene.
		if(!GameObject.Find("One shot audio"))
		{
			audio.volume = 0.5f;
		}

		//timer
		if(timer_start == true)
		{
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			if(myTimer <= 0)
			{
				Application.LoadLevel("timesup");
				dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
				db.OpenDB("bugtong.db");
				// On time-out, the saved time for this riddle is reset to the full 150 seconds.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = " + profile_id);
				db.CloseDB();
			}
		}

		// An empty box adds "e" because its material name begins with "empty_box". For example,
		// boxes holding materials named a, b, c, d, e, f, g and then an empty box give "abcdefge".
		ans = ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)+ltr[2].renderer.material.name.Substring(0,1)
			+ltr[3].renderer.material.name.Substring(0,1)+ltr[4].renderer.material.name.Substring(0,1)+ltr[5].renderer.material.name.Substring(0,1)
				+ltr[6].renderer.material.name.Substring(0,1)+ltr[7].renderer.material.name.Substring(0,1);
		
		//win condition
		if(ans == word1)
		{
			// The Lerp factor grows with Time.time, so the panel moves faster the longer the game
			// has run. Once Time.time reaches 200 seconds, 200 × 0.005 = 1 and the panel lands on
			// the target in one frame.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position,new Vector3(-0.0000004832550f,-0.0000006589573f,-0.5258341f),Time.time*0.005f);
			timer_start = false;
			if(anim_start == true)
			{
				dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
				db.OpenDB("bugtong.db");

				// Credits five points to both the total and the remaining balance. It then stores
				// the time left and marks the riddle 'Deactive', which makes the random pickers
				// skip it.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();

				// chkBgtNum may load the Finish scene and then reserves the next riddle. The coin
				// chain starts one second later.
				chkBgtNum();
				Invoke("anim1", 1f);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// The correct clip plays once, because audio_wrong is cleared right after.
			if(audio_wrong == true)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}

			anim_start = false;
		}
		else if (audio_wrong == true)
		{
			// Every box is filled and the answer is wrong: play the wrong sound, show the placed choices
			// again and clear the boxes that can still be tapped, keeping letters placed by a
			// hint.
			if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box"
			   && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box"
			   && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box"
			   && ltr[6].renderer.material.name.Substring(0,9) != "empty_box" && ltr[7].renderer.material.name.Substring(0,9) != "empty_box"
			   )
			{
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				
				// Resets the tap counter shared with the letter and hint scripts.
				bgt5_1_ltr_click.counter = 0;
				for(int i = 0; i <= 7; i++)
				{
					for(int s = 0; s <= ltr.Length - 1; s++)
					{
						// The collider check is what separates boxes filled by taps from those
						// filled by a hint. Only first letters are compared, so every choice
						// sharing a letter with a tapped box is shown again.
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
						{
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					}
				}

				for (int i = 0; i <= 7; i++) {
					if(ltr[i].collider.enabled){ltr[i].renderer.material = empty_box;}
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
	}

	/// <summary>
	/// Each step plays one coin's animation and schedules the next step half a second later. The
	/// chain starts one second after the win, so anim6 runs at about 3.5 seconds (1 + 5 × 0.5).
	/// </summary>
	void anim1()
	{
		
		coins[0].animation.Play();
		Invoke("anim2", 0.5f);
	}

	void anim2()
	{
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3", 0.5f);
	}

	void anim3()
	{
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4", 0.5f);
	}

	void anim4()
	{
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5", 0.5f);
	}

	void anim5()
	{
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6", 0.5f);
	}

	void anim6()
	{
		Destroy(coins[4]);
		// The database was already credited at the win, so this only updates the in-memory balance
		// that txtCoins shows.
		num_coin += 5;
	}
	
	/// <summary>
	/// Saves the seconds left and the displayed coin text, which Start reads back when this riddle
	/// is loaded again.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
		
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+
		              "' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text
		              +" where profile_id = "+profile_id+"");
		
		db.CloseDB();
	}
	
	/// <summary>
	/// Performs the same two writes as the pause handler.
	/// </summary>
	void OnApplicationQuit()
	{
		dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
		
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+
		              "' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text
		              +" where profile_id = "+profile_id+"");
		
		db.CloseDB();
	}

	/// <summary>
	/// Picks the next riddle and adds an 'Active' score row for it, holding the current timer. If
	/// the user already has a row for that riddle, nothing is inserted.
	/// </summary>
	void sunod()
	{
		rand();
		dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
		db.OpenDB("bugtong.db");

		var incank = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(incank.Count < 1)
		{
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+
			                   profile_check.user_id+", "+
			                   bugtong_nxt+", '"+
			                   myTimer.ToString("F0")+"', "+
			                   "'Active')");
			db.CloseDB();
		}else{db.CloseDB();}
	}

	/// <summary>
	/// Keeps drawing ids until one differs from the current riddle and has no 'Deactive' row for
	/// this user. Each retry is a recursive call.
	/// </summary>
	void rand()
	{
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id)
		{
			rand();
		}
		else
		{
			dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
			db.OpenDB("bugtong.db");
			
			var chkBgtStat = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			
			if(chkBgtStat.Count > 0)
			{
				rand();
			}
		}
	}
	
	/// <summary>
	/// Counts this user's 'Deactive' rows at this level and loads Finish at 50 or more. sunod runs
	/// in both cases.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
		db.OpenDB("bugtong.db");
		var incank = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		
		if(incank.Count >= 50)
		{
			Application.LoadLevel("Finish");
		}
		
		sunod();
	}
}
