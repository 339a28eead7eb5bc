/*
 * Runs one word puzzle, level 2 id 4. Start reads from bugtong.db the riddle, the answer word, the
 * active profile's coins and this puzzle's saved timer. Each frame, Update counts the timer down
 * and spells an answer from the first letter of each of the eight box materials. A match is
 * rewarded; if every box is filled but wrong, the placed tiles are returned. Tile scripts fill and
 * empty boxes by swapping materials, and the static fields (coins, ids, timer, level, audio_wrong)
 * are shared with the hint, skip and next-button scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt2_4 : MonoBehaviour {
	public TextMesh txtBugtong1;
	private string bugtong1;
	
	public Material empty_box;
	
	private string word1;
	private string ans;
	
	private bool timer_start = true;
	private bool anim_start = true;
	
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	public TextMesh txtCoins;
	
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	public GameObject correct_bg;
	
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	
	public static float myTimer = 300f;
	
	public static bool audio_wrong = true;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	public static int level;
	// Use this for initialization
	void Start () 
	{
		Screen.SetResolution(480, 800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		// level and bugtong_id are set here, and every table name, query and scene name built in
		// this class and its helper scripts depends on them.
		level = 2;
		bugtong_id = 4;
		
		if(profile_check.narr_audio == true)
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		//================== Get Bugtong =====================
		dbAccess dba = (dbAccess) gameObject.GetComponent("dbAccess");
		dba.OpenDB("bugtong.db");
		
		// The puzzle row is read by column position. Index 1 is the riddle, where each LINE marker
		// becomes a line break, and index 2 is the answer word that Update compares against.
		ArrayList bugtong = dba.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		
		
		bugtong1 = bugtong[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		
		word1 = bugtong[2].ToString();
		
		// In the Active profile row, column 3 is the coin balance and column 0 the profile id used
		// by later updates; int.Parse throws if the stored balance is not a whole number.
		bugtong = dba.SingleSelectWhere("player_profile","*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(bugtong[3].ToString());
		profile_id = bugtong[0].ToString();
		
		// Column 3 of this player's score row for the puzzle replaces the 300-second default, so
		// the countdown resumes from the saved value.
		bugtong = dba.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		bgt2_4.myTimer = float.Parse(bugtong[3].ToString());
		dba.CloseDB();
		//====================================================
	}
	
	// Update is called once per frame
	void Update () {
		
		// The coin label mirrors num_coin every frame, and OnApplicationPause and
		// OnApplicationQuit save the label text back as the balance.
		txtCoins.text = num_coin.ToString();
		
		//=======================Timer==================
		if (!GameObject.Find("One shot audio"))
		{
			//Audio Tweaking
			audio.volume = 0.5f;
		}
		
		
		// timer_start goes false once the puzzle is solved, freezing the countdown.
		if(timer_start == true)
		{
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				// The label rounds to whole seconds; for example, 12.6 is shown as 13.
				txtSeconds.text = myTimer.ToString("F0");
			}
			// On expiry the timesup scene is requested and this puzzle's stored time is reset to
			// 300 for the next attempt.
			if(myTimer <= 0)
			{
				Application.LoadLevel("timesup");
				dbAccess dba = (dbAccess) gameObject.GetComponent("dbAccess");
				dba.OpenDB("bugtong.db");
				dba.BasicQuery("update level"+level+"_score set score"+level+"_time = (300) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				dba.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
				dba.CloseDB();
			}
		}
		//===============================================
		
		ans = ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)
			 +ltr[2].renderer.material.name.Substring(0,1)+ltr[3].renderer.material.name.Substring(0,1)
			 +ltr[4].renderer.material.name.Substring(0,1)+ltr[5].renderer.material.name.Substring(0,1)
			 +ltr[6].renderer.material.name.Substring(0,1)+ltr[7].renderer.material.name.Substring(0,1);
			 
		// ans joins the first character of each box material name, so an empty box adds the e of
		// empty_box; a box holding a, one holding b and six empty ones give abeeeeee. The
		// full-board check below uses Substring(0,9), so every box material name needs at least
		// nine characters.
		if(ans == word1)
		{
			// Lerp's t grows with Time.time and is clamped to 1, so the banner slides toward the
			// fixed position and lands on it once Time.time reaches 200 seconds.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.00000048325f, -0.0000006589573f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// anim_start makes the reward run once. It adds five to total and remaining points,
			// saves the time and the Deactive status in the score row, prepares the next puzzle,
			// and starts the coin animation a second later.
			if(anim_start == true)
			{
				dbAccess dba = (dbAccess) gameObject.GetComponent("dbAccess");
				dba.OpenDB("bugtong.db");
				dba.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				dba.BasicQuery("update level"+level+"_score set score"+level+"_time = " + myTimer.ToString("F0") + ", score"+level+"_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				dba.CloseDB();
				chkBgtNum ();
				Invoke("anim1", 1);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			// audio_wrong limits the correct sound to a single play; tile retrieval and the next
			// button set it back to true.
			if (audio_wrong == true)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" 
			 && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box"
			 && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box"
			 && ltr[6].renderer.material.name.Substring(0,9) != "empty_box" && ltr[7].renderer.material.name.Substring(0,9) != "empty_box")
		{
			// When all eight boxes are full and the answer is wrong, the placed tiles come back, and
			// boxes whose collider is still on are emptied, so hint-placed letters stay.
			if(audio_wrong == true)
			{
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				// The placement counter in bgt2_4_ltr_click goes back to 0 along with the returned
				// tiles.
				bgt2_4_ltr_click.counter = 0;
				// A choice tile reappears when any clickable box holds a material with the same
				// first letter. With duplicate letters, for example two s tiles and one placed s,
				// both s tiles are re-enabled.
				for(int a = 0; a <= 7; a++)
				{
					for(int s = 0; s <= ltr.Length - 1; s++)
					{
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[a].renderer.material.name.Substring(0,1))
						{
							ltr_choices[a].renderer.enabled = true;
							ltr_choices[a].collider.enabled = true;
						}
					}
				}
				for(int i = 0; i <= 7; i++)
				{
					if(ltr[i].collider.enabled == true)
						ltr[i].renderer.material = empty_box;
				}
			}
		}
		
		// Escape returns to the main scene.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{     
	       	Application.LoadLevel("main");
	    }
	}
	/// <summary>
	/// anim1 to anim6 chain through Invoke half a second apart; each plays one coin's animation and
	/// destroys the previous coin. The last step adds to num_coin the five coins the database
	/// already received.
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
		num_coin = num_coin + 5;
	}
	/// <summary>
	/// Pause and quit both write back the remaining time and the coin label text, so the next Start
	/// restores them.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess dba = (dbAccess) gameObject.GetComponent("dbAccess");
		dba.OpenDB("bugtong.db");
		dba.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		dba.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		dba.CloseDB();
	}
	
	void OnApplicationQuit()
	{
		dbAccess dba = (dbAccess) gameObject.GetComponent("dbAccess");
		dba.OpenDB("bugtong.db");
		dba.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		dba.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		dba.CloseDB();
	}
	/// <summary>
	/// After a solve, rand picks bugtong_nxt, and an Active score row carrying the current timer is
	/// inserted for it only if the player has no row for that id yet.
	/// </summary>
	private void sunod()
	{
		rand();
		dbAccess dba = (dbAccess) gameObject.GetComponent("dbAccess");
		dba.OpenDB("bugtong.db");
		ArrayList scr = dba.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		if(scr.Count < 1)
		{
			dba.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			dba.CloseDB();
		}
		else
			dba.CloseDB();
	}
	private void rand()
	{
		// bugtong_nxt is an int, so the int overload of Random.Range applies and excludes the
		// upper bound; ids run from 1 to bgtLast minus 1.
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
		
		// The draw repeats by recursion until the id differs from the current puzzle and the
		// player has no Deactive row for it.
		if(bugtong_nxt == bugtong_id)
			rand();
		else
		{
			dbAccess dba = (dbAccess) gameObject.GetComponent("dbAccess");
			dba.OpenDB("bugtong.db");
			ArrayList scr = dba.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			dba.CloseDB();
			if(scr.Count > 0)
				rand();
		}
	}
	
	private void chkBgtNum()
	{
		dbAccess dba = (dbAccess) gameObject.GetComponent("dbAccess");
		dba.OpenDB("bugtong.db");
		ArrayList scr = dba.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),"score"+level+"_status", "=", "'Deactive'");
		dba.CloseDB();
		// Counts this player's Deactive rows for the level. At 50 or more, the FindTheDiff scene
		// is requested, and sunod is called either way.
		if(scr.Count >= 50)
		{
			Application.LoadLevel("FindTheDiff");
		}
		sunod();
	}
}
