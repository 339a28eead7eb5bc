/*
 * Runs one riddle screen. Start reads from bugtong.db the riddle text, its answer word, the active
 * player's coins and this riddle's saved time. Update counts the time down, rebuilds the answer
 * from the five slot materials each frame and compares it with the stored word. A correct answer
 * saves points and time, marks the row Deactive, picks and registers the next riddle through
 * chkBgtNum, sunod and rand, and starts the coin animation chain anim1 to anim6. A full wrong
 * answer sends the unlocked letters back to the choices; the public statics let the other bgt4_20_
 * scripts read the level, riddle id, coins, profile and timer.
 */
using UnityEngine;
using System.Collections;

public class bgt4_20 : MonoBehaviour 
{
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	private string bugtong1;
	private string word1;
	
	/// <summary>
	/// Rebuilt every frame from the first character of each slot's material name, then compared
	/// with word1.
	/// </summary>
	private string ans;
	
	public TextMesh txtCoins,txtSeconds,txtSec;
    public GameObject correct_bg;
	
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	/// <summary>
	/// Cleared once the answer matches, so the countdown and the time-out stop.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// Guards the one-time work of a correct answer: database updates, choosing the next riddle and
	/// starting the coin animation.
	/// </summary>
	private bool anim_start = true;
	
	public static string profile_id;
	public static int num_coin;
	
	/// <summary>
	/// Seconds left; Start overwrites it with the saved score row, and sunod and skip carry it into
	/// new score rows.
	/// </summary>
	public static float myTimer = 200f; 
	
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	/// <summary>
	/// Static, so it keeps its value across scene loads; set false after the correct sound plays
	/// and set true again by the retrieve and susunod scripts, and while false the wrong-answer
	/// branch cannot run.
	/// </summary>
	public static bool audio_wrong = true;
	
    public AudioClip narrator;
    public AudioClip wrong;
    public AudioClip correct;
	
	void Start () 
	{
        Screen.SetResolution(480, 800, true);
        
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		// Helper scripts read these statics to build table, column and scene names, e.g. level 4
		// gives level4_score and bugtong4_id.
		level = 4;
		bugtong_id = 20;
		
		if(profile_check.narr_audio)
				AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// Columns are read by index: 1 is the riddle text, with LINE markers turned into line
		// breaks, and 2 is the answer word.
		ArrayList data = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		
		bugtong1 = data[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		
		word1 = data[2].ToString();
		
		//player data
		data = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		// Index 3 of the active profile row is the coin count and index 0 its id; index 3 of the
		// score row below is this riddle's saved time.
		num_coin = int.Parse(data[3].ToString());
		profile_id = data[0].ToString();
		data = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		myTimer = float.Parse(data[3].ToString());
		
		db.CloseDB();
	}
	
	void Update () 
	{
        txtCoins.text = num_coin.ToString();

        // PlayClipAtPoint creates a temporary object named One shot audio, so the volume goes back
        // to 0.5 once no such clip is playing.
        if (!(GameObject.Find("One shot audio")))
        {
            audio.volume = 0.5f;
        }
		
		if(timer_start)
		{
			if(myTimer > 0f)	
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			// On time-out the next scene is requested and 200 is written back as this riddle's
			// time.
			if(myTimer <= 0f)
			{
				Application.LoadLevel("timesup");
				dbAccess db1 = GetComponent<dbAccess>();
				db1.OpenDB("bugtong.db");
				db1.BasicQuery("update level"+level+"_score set score"+level+"_time = (200) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db1.BasicQuery("update player_profile set profile_remain_points = levelscore3 where profile_id = "+profile_id+"");
				db1.CloseDB();
			}
		}
		
		// Unity names an instanced material like "a (Instance)", so only the first character
		// counts and an empty slot gives "e"; slots holding a, b, c, d, e give "abcde".
		ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) + ltr[2].renderer.material.name.Substring(0, 1) + ltr[3].renderer.material.name.Substring(0, 1) + ltr[4].renderer.material.name.Substring(0, 1);
		
		if(ans==word1)
		{
            // Runs on every matching frame; the factor Time.time * 0.005 grows over time and Lerp
            // clamps it at 1, so the banner slides toward a fixed position.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325E-07f, -6.589573E-07f, -0.5258341f), (Time.time) * 0.005f);
			timer_start = false;
			// anim_start goes false at the end of this branch, so this block runs only on the
			// first matching frame.
			if(anim_start)
			{
				dbAccess db1 = GetComponent<dbAccess>();
				db1.OpenDB("bugtong.db");
				//update player remaining points
				db1.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				// Saves the time left in whole seconds and marks this riddle Deactive, which rand,
				// skip and chkBgtNum treat as solved.
				db1.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				
				db1.CloseDB();
			
				// Picks and registers the next riddle; the susunod button later loads it from
				// bugtong_nxt.
				chkBgtNum();
			
				// The first coin animates after 1 s, and with four further 0.5 s steps num_coin is
				// raised at 3.5 s.
				Invoke("anim1",1f);			
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// audio_wrong also works as a play-once flag for the correct sound.
			if(audio_wrong)
			{
                audio.Stop();
				AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0, 9)!="empty_box" && ltr[1].renderer.material.name.Substring(0, 9)!="empty_box" && ltr[2].renderer.material.name.Substring(0, 9)!="empty_box" && ltr[3].renderer.material.name.Substring(0, 9)!="empty_box" && ltr[4].renderer.material.name.Substring(0, 9)!="empty_box")
		{
			// Reached only when all five slots are filled, the answer differs and audio_wrong is
			// true.
			AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
			
			// Resets the click counter that the letter and hint scripts share.
			bgt4_20_ltr_click.counter = 0;
			
			// Each of the eight choices is shown again if any unlocked slot holds a letter with
			// the same first character; slots filled by a hint have their collider off and keep
			// their letter.
			for(int l = 0;l<=7;l++)
			{
				for(int s = 0; s <= ltr.Length - 1; s++)
				{
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[l].renderer.material.name.Substring(0,1))
					{
						ltr_choices[l].renderer.enabled = true;
						ltr_choices[l].collider.enabled = true;
					}
				}
			}
			
			// Emptying the unlocked slots means this branch is not met again until all five are
			// filled once more.
			for(int i=0;i<=4;i++)
			{
				if(ltr[i].collider.enabled)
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
	/// anim1 to anim6 form an Invoke chain: each step plays one coin's animation, and the next
	/// step, 0.5 s later, destroys that coin.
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
		// The database got +5 on the solving frame; this brings the in-memory count, and so
		// txtCoins, up to match.
		num_coin += 5;
	}
	
	/// <summary>
	/// Saves the time left and the shown coin count; txtCoins.text holds num_coin as of the last
	/// Update.
	/// </summary>
	void OnApplicationPause()
    {
    	dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
			db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
			db.CloseDB();
    }
    
    /// <summary>
    /// Writes the same saves as OnApplicationPause, on quit.
    /// </summary>
    void OnApplicationQuit()
    {
    	dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
			db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
			db.CloseDB();
    }
	
	/// <summary>
	/// Gives the chosen next riddle a score row with the current time and status Active, inserting
	/// only when this user has none, so an existing row keeps its saved time.
	/// </summary>
	void sunod()
	{
		rand();
		dbAccess db1 = GetComponent<dbAccess>();
		db1.OpenDB("bugtong.db");
		ArrayList data = db1.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		if(data.Count<1)
		{
			db1.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db1.CloseDB();
		}
		else
		{
			db1.CloseDB();
			
		}
	}
	
	void rand()
	{
		// Random.Range with ints excludes the upper bound, so ids run from 1 to bgtLast - 1; it
		// redraws recursively on the current id or on one already Deactive for this user.
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
		if(bugtong_nxt==bugtong_id)
			{
				rand();
			}
		else
		{
			dbAccess db1 = GetComponent<dbAccess>();
			db1.OpenDB("bugtong.db");
			ArrayList data1 = db1.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			db1.CloseDB();
			if(data1.Count>0)
			{
				rand();
			}
		}
	}
	
	/// <summary>
	/// Counts this user's Deactive rows; at 50 or more the ChooseOne scene is requested, and sunod
	/// runs in either case.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList data = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'");
			db.CloseDB();
			
		if(data.Count>=50)
			Application.LoadLevel("ChooseOne");
		
		sunod();
	}
}
