/*
 * Start reads riddle 2's text and seven-letter answer, the active profile's coins and id, and its
 * saved time left. Update counts down, then spells the seven slots from the first characters of
 * their material names. A match moves the result panel in, rewards once and picks the next riddle
 * through chkBgtNum, sunod and rand. A full wrong board is cleared instead. The static fields are
 * shared with the bgt2 helper scripts.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Riddle 2 of level 1: loads the riddle text and answer, runs the countdown, checks the seven
/// slots every frame and awards coins when the answer is correct.
/// </summary>
public class bgt2 : MonoBehaviour 
{
	public TextMesh txtBugtong1;
	
	public Material empty_box;
	string bugtong1;
	
	string word1;
	string ans;
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	/// <summary>
	/// Seven slots, so only a seven-letter word can match.
	/// </summary>
	public GameObject[] ltr= new GameObject[7];
	public GameObject[] coins= new GameObject[5];
	public GameObject correct_bg;
	
	public ParticleSystem[] conf= new ParticleSystem[3];
	/// <summary>
	/// The tiles scanned by index 0 to 7 when a wrong board is cleared.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	
	/// <summary>
	/// 5 × 60 + 50 = 350 seconds, the same value written to the score row when time runs out.
	/// </summary>
	public static float myTimer = (60 * 5) + 50;
	public static string profile_id;
	
	bool timer_start=true;
	bool anim_start=true;
	
	public static int num_coin;
	
	/// <summary>
	/// Both stops the correct sound from repeating and gates the wrong-board check.
	/// </summary>
	public static bool audio_wrong = true;
	
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	public AudioClip narrator;
	
	public AudioClip wrong;
	public AudioClip correct;
	
	void Start()
	{
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 1;
		bugtong_id = 2;
		
		if(profile_check.narr_audio == true)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		ArrayList rb1 = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=", bugtong_id.ToString());
		// Column 1 holds the text, with LINE standing for a line break, and column 2 the answer.
		bugtong1 = rb1[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = rb1[2].ToString();
		
		rb1 = db.SingleSelectWhere("player_profile","*","profile_status","=", "'Active'");
		num_coin = int.Parse(rb1[3].ToString());
		profile_id = rb1[0].ToString();
		
		rb1 = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=", profile_id, "bugtong"+level+"_id","=",bugtong_id.ToString());
		
		// Resumes from the time left saved for this profile and riddle.
		myTimer = float.Parse(rb1[3].ToString());
		
		db.CloseDB();
	}
	
	void Update()
    {
		txtCoins.text = num_coin.ToString() ;

		audio.volume = 0.5f;
		if(!GameObject.Find("One shot audio"))
		{
			audio.volume = 0.5f;
		}
		
		if(timer_start == true)
		{
			if(myTimer > 0f)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			if(myTimer<=0f)
			{
				// The scene change is requested first, and the score reset and coin wipe are
				// written after it.
				Application.LoadLevel("timesup");
				
				dbAccess db = GetComponent<dbAccess>();

				db.OpenDB("bugtong.db");
	
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				
				//deduct coins
				db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id+"");
				db.CloseDB();
			}
		}

		// For example, an empty slot adds "e" from "empty_box", so a partly filled board cannot
		// match.
		ans = ltr[0].renderer.material.name.Substring(0,1)
		+ltr[1].renderer.material.name.Substring(0,1) 
		+ltr[2].renderer.material.name.Substring(0,1)
			
		+ltr[3].renderer.material.name.Substring(0,1)
		+ltr[4].renderer.material.name.Substring(0,1)
		+ltr[5].renderer.material.name.Substring(0,1)
		+ltr[6].renderer.material.name.Substring(0,1);
		
		if (ans == word1)
		{	
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), Time.time*0.005f);
			timer_start = false;
			
			// True only once per load, so the points and the Deactive mark are written on the
			// first solved frame.
			if(anim_start == true)
			{
				dbAccess db = GetComponent<dbAccess>();

				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				// The time left is saved with no decimals, for example 123.6 becomes "124".
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				
				// Picks and prepares the next riddle before the coin animation starts.
				chkBgtNum();
				Invoke("anim1",1);
			}		
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
		
			if(audio_wrong==true)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong=false;
			}
			
			anim_start = false;
			
		}
		
		else if (audio_wrong==true)
		{
			// All seven slots filled but wrong: the letters are cleared and every placed choice tile is
			// shown again.
			if ((ltr[0].renderer.material.name).Substring(0,9)!="empty_box" && 
			(ltr[1].renderer.material.name).Substring(0,9)!="empty_box" &&
			(ltr[2].renderer.material.name).Substring(0,9)!="empty_box" &&
			(ltr[3].renderer.material.name).Substring(0,9)!="empty_box" &&
			(ltr[4].renderer.material.name).Substring(0,9)!="empty_box" &&
			(ltr[5].renderer.material.name).Substring(0,9)!="empty_box" &&
			(ltr[6].renderer.material.name).Substring(0,9)!="empty_box")
			{
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				// Resets bgt2_ltr_click.counter.
				bgt2_ltr_click.counter=0;
				// y runs 0 to 7, one for each tile in ltr_choices.
				for (int y = 0; y <=7 ; y++ )
				{
					for (int s = 0; s <= ltr.Length - 1; s++)
					{
						// Matches by first letter, so every tile carrying a placed letter is shown
						// again.
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[y].renderer.material.name.Substring(0,1))
						{
							ltr_choices[y].renderer.enabled = true;
							ltr_choices[y].collider.enabled = true;
						}
					}
				}	
		
				for (int y = 0; y <=(ltr.Length-1) ; y++ )
				{
					// Slots with their collider off keep their letter.
					if((ltr[y].renderer.collider.enabled) == true)
					{
						ltr[y].renderer.material =empty_box;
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
	/// The coin chain steps every 0.5 s, each step destroying the coin before, and 5 is added at
	/// the end.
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
		num_coin = num_coin  + 5;
	}
	
	void OnApplicationPause()
	{
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		// Pause and quit both save the time left and the displayed coin total.
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		
		db.CloseDB();
	}
	
	void OnApplicationQuit()
	{
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		
		db.CloseDB();
	}
	
	void sunod()
	{
		rand();
		
		dbAccess db = GetComponent<dbAccess>();

		db.OpenDB("bugtong.db");
		ArrayList rb1 = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		
		if (rb1.Count < 1)
		{
			// A new Active row starts the next riddle with this riddle's remaining time.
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
		// Draws ids 1 to bgtLast - 1 and draws again on the current id or a solved one.
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id)
		{
			rand();
		}
		
		else
		{
			dbAccess db = GetComponent<dbAccess>();

			db.OpenDB("bugtong.db");
			ArrayList rb1 = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			
			db.CloseDB();
			
			if (rb1.Count > 0)
			{
				rand();
			}
		}
	}
	
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();

		db.OpenDB("bugtong.db");
		ArrayList rb1 = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		
		db.CloseDB();
		
		// Fifty solved level-1 riddles send the player to BatoPik.
		if (rb1.Count >= 50)
		{
			Application.LoadLevel("BatoPik");
		}
		
		sunod();
	}
}
