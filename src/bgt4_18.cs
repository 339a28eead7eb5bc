/*
 * Runs puzzle 18 of level 4, a four-letter answer. Start loads the riddle text, the answer word,
 * the active profile's coins and id, and the remaining time from the database. Each frame, Update
 * counts the timer down and rebuilds the answer from the first letters of the slot materials. On a
 * correct answer it records the score, picks and registers the next puzzle, and plays a chained
 * coin animation. When all four slots are filled with a wrong answer, it plays a sound and returns
 * every letter that was not placed by a hint. Pausing or quitting saves the time and coins.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt4_18 : MonoBehaviour {

    public TextMesh txtBugtong1;
	string bugtong1;
	public Material empty_box;
	
	
	string word1;
	string ans;

	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject correct_bg;
	public GameObject[] ltr_choices = new GameObject[8];
	public static string profile_id;
	/// <summary>
	/// The static value is replaced in Start by the saved remaining time for this puzzle.
	/// </summary>
	public static float myTimer = 200;
	bool timer_start = true;
	/// <summary>
	/// Coin count shared with the hint buttons, which spend it; it is written back to
	/// player_profile whenever it changes.
	/// </summary>
	public static int num_coin;
	public static int bugtong_id;
	/// <summary>
	/// Next puzzle id chosen by rand after a correct answer; the next button loads it.
	/// </summary>
	public static int bugtong_nxt;
	public static int level;
	/// <summary>
	/// Lets the score update and coin animation start only on the first frame the answer is
	/// correct.
	/// </summary>
	bool anim_start = true;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Shared flag that stops the correct or wrong sound from repeating every frame. Letter
	/// retrieval and the next button set it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	// Use this for initialization
	void Start () {
		
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 4;
		bugtong_id = 18;
		
		if(profile_check.narr_audio == true)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess manager = GetComponent<dbAccess>();
		
		manager.OpenDB("bugtong.db");					//select bugtong
		ArrayList dataValues = manager.SingleSelectWhere("level"+level+"_bugtong", "*",  "bugtong"+level+"_id", "=", bugtong_id.ToString());
		
			// Column 1 holds the riddle text, where the marker LINE stands for a line break;
			// column 2 holds the answer word.
			bugtong1 = dataValues[1].ToString();
			txtBugtong1.text = bugtong1.Replace("LINE", "\n");
			word1 = dataValues[2].ToString();

			
		// Reads the profile whose status is 'Active'. Column 3 is its remaining coins and column 0
		// is its id.
		dataValues = manager.SingleSelectWhere("player_profile", "*",  "profile_status", "=", "'Active'");
			num_coin =  int.Parse(dataValues[3].ToString());
			profile_id = dataValues[0].ToString();
			
		//remaining time
		dataValues = manager.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
			// Column 3 of this user's score row for the puzzle is the remaining seconds. It was
			// saved by the skip, pause, quit or next-puzzle code.
			myTimer = float.Parse(dataValues[3].ToString());
				
		manager.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		
		
		txtCoins.text = num_coin.ToString();
		
		
		// "One shot audio" is the name Unity gives the temporary object made by PlayClipAtPoint.
		// The background music stays as it is until that object is gone, and is then set to half
		// volume.
		if(!(GameObject.Find("One shot audio")))
		{
			audio.volume = 0.5f;
		}
		
		
		if(timer_start == true)
		{
			//Timer
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime;

				// F0 rounds to whole seconds, so 37.6 shows as "38".
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			if(myTimer <= 0)
			{
				// On timeout, the score row's time is set to 200 before the database is closed.
				Application.LoadLevel("timesup");
				
				//update guess remarks
				dbAccess manager = GetComponent<dbAccess>();
				
				manager.OpenDB("bugtong.db");
				
				manager.BasicQuery("update level"+level+"_score set score"+level+"_time = (200) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				manager.BasicQuery("update player_profile set profile_remain_points = levelscore3 where profile_id = "+profile_id+"");
				manager.CloseDB();
				
			}
		}


	
		// Each slot's material name starts with its letter, so slots showing b, a, t, o give
		// "bato". An empty slot adds the first letter of empty_box.
		ans = ltr[0].renderer.material.name.Substring(0,1)+
				ltr[1].renderer.material.name.Substring(0,1)+
				ltr[2].renderer.material.name.Substring(0,1)+
				ltr[3].renderer.material.name.Substring(0,1);

		if( ans== word1)
		{
			//Animation
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
			// Stopping the timer keeps a solved puzzle from later running out of time.
			timer_start = false;
			
			if(anim_start == true)
			{
				
				dbAccess manager = GetComponent<dbAccess>();
				
				manager.OpenDB("bugtong.db");
				// Adds 5 to both the total and remaining points. It also marks this puzzle
				// 'Deactive', which means solved, with the time that was left.
				manager.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				
				manager.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				manager.CloseDB();
				// Must run after the 'Deactive' update so this puzzle counts toward the solved
				// total and is excluded from the next draw.
				chkBgtNum();
				// Starts the coin chain one second later; each step waits 0.5 s, so the last coin
				// goes after about 3.5 s.
				Invoke("anim1", 1f);
			}
			
		
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			if(audio_wrong == true)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
			
		}
		else if( audio_wrong == true && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" 
						  && ltr[1].renderer.material.name.Substring(0,9) != "empty_box"
						  	&& ltr[2].renderer.material.name.Substring(0,9) != "empty_box"
						  	 && ltr[3].renderer.material.name.Substring(0,9) != "empty_box"
					  )
		{
			//incorrect sound
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			
			//retrieve
			bgt4_18_ltr_click.counter = 0;
			
			// Shows again every choice tile whose letter sits in a slot that is still clickable.
			// Hinted slots have their collider disabled, so their letters stay placed.
			for(int i=0; i<=7; i++)
			{
				for(int s = 0; s <= ltr.Length - 1; s++)
				{
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
					{
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			
			// Only clickable slots are emptied, so letters placed by hints survive a wrong answer.
			for(int i=0; i<=3; i++)
			{
				if(ltr[i].collider.enabled == true)
				{
					ltr[i].renderer.material = empty_box;
				}
			}
			
		}	
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel("main");
		}	
	}
	/// <summary>
	/// Each step plays one coin's animation, and the next step destroys that coin half a second
	/// later.
	/// </summary>
	void anim1()
	{
		coins[0].animation.Play();
		Invoke("anim2",0.5f);
	}
	void anim2()
	{
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",0.5f);
	}
	void anim3()
	{
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",0.5f);
	}
	void anim4()
	{
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",0.5f);
	}
	void anim5()
	{
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",0.5f);
	}
	void anim6()
	{
		Destroy(coins[4]);
		// Matches in memory the 5 points already written to player_profile when the answer was
		// found correct.
		num_coin = num_coin + 5;
	}
	
	void OnApplicationPause()
	{
		dbAccess manager = GetComponent<dbAccess>();
				
		manager.OpenDB("bugtong.db");
		
		manager.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		
		// The coin value saved is the text of the on-screen counter, which Update keeps equal to
		// num_coin.
		manager.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		manager.CloseDB();
	}
	
	void OnApplicationQuit()
	{
		dbAccess manager = GetComponent<dbAccess>();
				
		manager.OpenDB("bugtong.db");
		
		manager.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		
		manager.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		manager.CloseDB();
	}
	/// <summary>
	/// After rand picks the next puzzle, an 'Active' score row is created for it with the current
	/// remaining time, but only if the user has no row for it yet.
	/// </summary>
	void sunod()
	{
		rand();		
		
		dbAccess manager = GetComponent<dbAccess>();
		
		manager.OpenDB("bugtong.db");
		
		
		ArrayList dataRead = manager.SingleSelectWhereTwo("level"+level+"_score","*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		
		if (dataRead.Count < 1)
		{
			manager.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			manager.CloseDB();
		}
		else
		{
			manager.CloseDB();
		}
	}
	/// <summary>
	/// Draws ids recursively until one is neither the current puzzle nor already solved by this
	/// user. It assumes at least one such puzzle exists in the range.
	/// </summary>
	void rand()
	{
		
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id)
		{
			rand();
		}
		else
		{
			dbAccess manager = GetComponent<dbAccess>();
			
			manager.OpenDB("bugtong.db");
			ArrayList dataRead = manager.SingleSelectWhereThree("level"+level+"_score","*","profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			
			
			manager.CloseDB();
			
			if(dataRead.Count > 0)
			{
				rand();
			}
		}
	}

	/// <summary>
	/// Counts this user's solved puzzles in the level. At 50 or more it loads the ChooseOne scene,
	/// but sunod still runs afterwards in the same call.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess manager = GetComponent<dbAccess>();
			
		manager.OpenDB("bugtong.db");
		 
		ArrayList dataRead = manager.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'");
		manager.CloseDB();
					
		if(dataRead.Count >= 50)
		{
			Application.LoadLevel("ChooseOne");
		}
		
			
		sunod();
		
		
	}
}
