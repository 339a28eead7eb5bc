using UnityEngine;
using System.Collections;
 
public class bgt3_1 : MonoBehaviour {
	
	public TextMesh txtBugtong1;
	bool timer_start = true;
	bool anim_start = true;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public Material empty_box;
	private string bugtong1;
	private string word1;
	private string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	public GameObject[] ltr_choices = new GameObject[8];
	public static string profile_id;
	public static int num_coin;
	public static float myTimer = 250f;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	public static bool audio_wrong = true;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
		
	void Start () 
	{
		// Fixes the screen to a portrait size of 480 by 800 in fullscreen.
		Screen.SetResolution(480, 800, true);
		level = 3;
		bugtong_id = 1;
		if(profile_check.narr_audio)
		{
			AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position);	
		}
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// Column 1 holds the riddle text, with "LINE" marking line breaks, and column 2 holds the
		// answer word.
		ArrayList dt = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		bugtong1 = dt[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = dt[2].ToString();
		dt = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		// Reads the first 'Active' profile: column 0 is its id and column 3 its remaining coins.
		num_coin = int.Parse(dt[3].ToString());
		profile_id = dt[0].ToString();
		dt = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// The saved time for this profile and riddle is restored, so the timer resumes instead of
		// restarting at 250.
		myTimer = float.Parse(dt[3].ToString());
  		db.CloseDB();
	}
	
	void Update () 
	{
		txtCoins.text = num_coin.ToString();
		// "One shot audio" is the temporary object PlayClipAtPoint creates; the music returns to
		// half volume once no clip is playing.
		if(GameObject.Find("One shot audio") == null)
		{
			this.audio.volume = 0.5f;
		}
		if(timer_start==true)
		{
			if(myTimer>0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			// When time runs out, the stored time goes back to 250 for the next attempt.
			if(myTimer<=0)
			{
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (250) where (profile_id = "+ profile_id +") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = " + profile_id);
  				db.CloseDB();
			}
		}
		// The guess is formed from the first letter of each box's material name, and it must match
		// word1 exactly.
		ans =  ltr[0].renderer.material.name.Substring(0,1) +
				ltr[1].renderer.material.name.Substring(0,1) +
				ltr[2].renderer.material.name.Substring(0,1) +
				ltr[3].renderer.material.name.Substring(0,1);
		if(ans == word1)
		{
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325E-07f,-6.589573E-07f,-0.5258341f), Time.time * 5E-03f);
			timer_start = false;
			// anim_start lets the reward and score writes happen once per solve, even though
			// Update keeps running while the answer stays correct.
			if(anim_start == true)
			{
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				// Solving adds 5 to both total and remaining points; anim6 then adds 5 to the
				// coins shown.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+ profile_id +") and (bugtong"+level+"_id = "+bugtong_id+")");
  				db.CloseDB();
				
				//count answered bugtong (Deactive) to unlock ClickTimes
				chkBgtNum();
				
				Invoke("anim1", 1f);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// audio_wrong lets the correct sound play once; retrieving a letter or pressing next
			// sets it again.
			if(audio_wrong == true)
			{
				this.audio.Stop();
				AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);	
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if(audio_wrong == true && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && 
			ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && 
			ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[3].renderer.material.name.Substring(0,9) != "empty_box")
		{
			AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
			bgt3_1_ltr_click.counter = 0;
			// The bounds 7 and 3 are hard-coded to match the eight choices and four boxes.
			for(int x = 0; x <= 7; x++)
			{
				for(int s = 0; s <= ltr.Length - 1; s++)
				{
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1))
					{
						ltr_choices[x].renderer.enabled = true;
						ltr_choices[x].collider.enabled = true;
					}
				}
			}
			for(int x = 0; x <= 3; x++)
			{
				if(ltr[x].collider.enabled == true)
				{
					ltr[x].renderer.material = empty_box;
				}
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// The anim methods chain every 0.5 s, each playing one coin and destroying the one before; the
	/// five coins match the 5-point reward.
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
	/// On pause or quit the remaining time and the displayed coin text are saved, so the coin count
	/// stored is what txtCoins shows.
	/// </summary>
	void OnApplicationPause()
	{
	  dbAccess db = GetComponent<dbAccess>();
      db.OpenDB("bugtong.db");
      db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+ profile_id +") and (bugtong"+level+"_id = "+bugtong_id+")");
	  db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
      db.CloseDB();
	}
	void OnApplicationQuit()
	{
	  dbAccess db = GetComponent<dbAccess>();
      db.OpenDB("bugtong.db");
      db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+ profile_id +") and (bugtong"+level+"_id = "+bugtong_id+")");
	  db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
      db.CloseDB();
	}
	void sunod()
	{
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList dt = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		// A row is added only if this profile has none for the chosen next riddle, so existing
		// times are kept.
		if(dt.Count<1)
		{
			db.BasicQuery("insert into level"+level+"_score(profile_id," +
					"bugtong"+level+"_id," +
					"score"+level+"_time," +
					"score"+level+"_status)" +
					"values("+profile_check.user_id+", " +
					""+bugtong_nxt+", " +
					"'"+myTimer.ToString("F0")+"', 'Active')");
  			db.CloseDB();
		}
		else
		{
  			db.CloseDB();
		}
	}
	/// <summary>
	/// Picks a random riddle that is neither the current one nor already answered; the recursion
	/// never ends if none are left.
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
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList dt = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),
			"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if(dt.Count>0)
			{
				rand();
			}
		}
	}
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList dt = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		// Answering 50 riddles at this level opens the ClickTimes scene; sunod still runs
		// afterwards.
		if(dt.Count>=50)
		{
			Application.LoadLevel("ClickTimes");
		}
		
		sunod();
	}
}
