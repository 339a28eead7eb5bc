/*
 * Plays the level 4, puzzle 11 scene with five answer slots. Start loads the clue, the answer, the
 * active profile's coins and the saved time from bugtong.db. Each Update ticks the countdown,
 * reads the guess off the slot materials and checks it. On the first matching frame the database
 * gets the points and a 'Deactive' status, chkBgtNum, sunod and rand store the next unsolved id in
 * bugtong_nxt, and anim1 through anim6 run the coin animation. Button and letter scripts reach the
 * static fields.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt4_11 : MonoBehaviour
{

	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1,word1,ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	public static string profile_id;
	/// <summary>
	/// Static for the scene's scripts; level and bugtong_id are set in Start, and bugtong_nxt is
	/// set by rand.
	/// </summary>
	public static int num_coin, bugtong_id, bugtong_nxt, level;
	public AudioClip narrator, wrong, correct;
	private bool timer_start = true, anim_start = true;

	/// <summary>
	/// Five slots, each holding a material whose name begins with its letter, or with "empty_box"
	/// when unfilled.
	/// </summary>
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];

	public static float myTimer = 200.0f;
	/// <summary>
	/// False only after the correct sound has played; other scripts set it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	// Use this for initialization
	void Start () {
		Screen.SetResolution(480,800,true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 4;
		bugtong_id = 11;
		
		if(profile_check.narr_audio == true)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		/*CONNECT TO DATABASE*/
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");	
		
		ArrayList bugtong = db.SingleSelectWhere("level"+level+"_bugtong",
		                                         "*",
		                                         "bugtong"+level+"_id",
		                                         "=",
		                                         bugtong_id.ToString()
		                                         );
		
		// The clue sits in element 1, with "LINE" for each line break; element 2 is the answer
		// word.
		bugtong1 = bugtong[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = bugtong[2].ToString();
		
		ArrayList player = db.SingleSelectWhere("player_profile",
		                                        "*",
		                                        "profile_status",
		                                        "=",
		                                        "'Active'"
		                                        );
		num_coin = int.Parse(player[3].ToString());
		profile_id = player[0].ToString();
		
		// Element 3 of this profile's score row for puzzle 11 seeds the countdown; the row has to
		// exist or the index fails.
		ArrayList time = db.SingleSelectWhereTwo("level"+level+"_score",
		                                         "*",
		                                         "profile_id",
		                                         "=",
		                                         profile_id,
		                                         "bugtong"+level+"_id",
		                                         "=",
		                                         bugtong_id.ToString());
		
		myTimer = float.Parse(time[3].ToString());

		db.CloseDB();
		
		/*DISCONNECT TO DATABASE*/
		
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		
		
		// Find returns null while no "One shot audio" object from PlayClipAtPoint is alive, and
		// then the scene audio is set to half volume.
		if(GameObject.Find("One shot audio") == false)
		{
			audio.volume = 0.5f;
		}
		/* COUNTDOWN TIMER */
		if(timer_start == true)
		{	
			/* IF TIMER REACHES ZERO, SEND TO THE TIMES UP SCENE */
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			if(myTimer <= 0)
			{
				// After time-out, this puzzle's stored time is reset to 200 and
				// profile_remain_points takes the value of the levelscore3 column.
				Application.LoadLevel("timesup");
				
				dbAccess db = GetComponent<dbAccess>();
				
				db.OpenDB("bugtong.db");	
				
				db.BasicQuery("update level"+level+"_score "+
				              "set score" +level+
				              "_time = (200) where " +
				              "(profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				
				db.BasicQuery ("update player_profile set " +
				               "profile_remain_points = levelscore3 " +
				               "where profile_id = " + profile_id);
				
				db.CloseDB();
				
			}
		}
		// An unfilled slot adds "e", the first letter of "empty_box", to the guess.
		ans = ltr[0].renderer.material.name.Substring(0,1) + 
			  ltr[1].renderer.material.name.Substring(0,1) +
			  ltr[2].renderer.material.name.Substring(0,1) +
			  ltr[3].renderer.material.name.Substring(0,1) +
			  ltr[4].renderer.material.name.Substring(0,1);
		if (ans == word1)
		{
			// Lerp clamps the fraction Time.time*0.005 at 1. At 40 seconds each frame covers 20%
			// of the remaining gap, and at 200 seconds or later the panel snaps to the target.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f),Time.time*0.005f);
			// Freezing the timer keeps the value written below, and on pause, at the solve time.
			timer_start = false;
			if(anim_start == true)
			{
				dbAccess db = GetComponent<dbAccess>();
				
				db.OpenDB("bugtong.db");	
				
				// Points go up by 5 in the database now; the on-screen num_coin gains them in
				// anim6.
				db.BasicQuery ("update player_profile set " +
				               "profile_total_points = (profile_total_points + 5), " +
				               "profile_remain_points = (profile_remain_points + 5) " +
				               "where profile_id = " + profile_id + "");
				
				// Remaining whole seconds are stored and the row is marked 'Deactive', the status
				// that rand, chkBgtNum and the skip script look for.
				db.BasicQuery("update level"+level+"_score " +
				              "set score"+level+ "_time = "+ myTimer.ToString("F0") +", " +
				              "score"+level + "_status = 'Deactive' " +
				              "where (profile_id = "+ profile_id + ") and " +
				              "(bugtong"+ level +"_id = " + bugtong_id +")");
				db.CloseDB();
				chkBgtNum();
				// With 0.5 s per step after the first second, num_coin changes 3.5 s after the
				// solve.
				Invoke ("anim1", 1.0f);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			if(audio_wrong == true)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong=false;
			}
			
			anim_start = false;
			
			
		}
		
		
		else if(audio_wrong == true 
		        && ltr[0].renderer.material.name.Substring(0,9) != "empty_box"
		        && ltr[1].renderer.material.name.Substring(0,9) != "empty_box"
		        && ltr[2].renderer.material.name.Substring(0,9) != "empty_box"
		        && ltr[3].renderer.material.name.Substring(0,9) != "empty_box"
		        && ltr[4].renderer.material.name.Substring(0,9) != "empty_box")
		{
			// Reached only with all five slots filled and a wrong guess; the counter is reset and
			// the player's letters go back to the choices.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt4_11_ltr_click.counter = 0;
			for(int i = 0; i <= 7;i++)
			{
				for(int s = 0; s <= ltr.Length - 1; s++)
				{
					// A slot with its collider on was filled by clicking, not by a hint; any
					// choice sharing its first letter is shown and made clickable.
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
					{
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			// Hint-filled slots, with their collider off, keep their letter.
			for(int j = 0; j <= 4;j++)
			{
				if(ltr[j].collider.enabled == true)
				{
					ltr[j].renderer.material = empty_box;
				}
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
		
	}
	
	/// <summary>
	/// The steps call each other by name through Invoke, each destroying the previous coin.
	/// </summary>
	void anim1()
	{
		coins[0].animation.Play ();
		Invoke("anim2",0.5f);
	}
	void anim2()
	{
		Destroy(coins[0]);
		coins[1].animation.Play ();
		Invoke ("anim3",0.5f);
	}
	
	void anim3()
	{
		Destroy(coins[1]);
		coins[2].animation.Play ();
		Invoke ("anim4",0.5f);
	}
	void anim4()
	{
		Destroy(coins[2]);
		coins[3].animation.Play ();
		Invoke ("anim5",0.5f);
	}
	void anim5()
	{
		Destroy(coins[3]);
		coins[4].animation.Play ();
		Invoke ("anim6",0.5f);
	}
	void anim6()
	{
		Destroy(coins[4]);
		
		num_coin += 5;
	}
	
	/// <summary>
	/// Stores the remaining seconds as whole-number text and the coin count from txtCoins, which
	/// Update keeps in step with num_coin.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");	
		
		db.BasicQuery("update level"+level+"_score " +
		              "set score"+level+ "_time = '"+ myTimer.ToString("F0") +"' " +
		              "where (profile_id = "+ profile_id + ") and " +
		              "(bugtong"+ level +"_id = " + bugtong_id +")");
		
		db.BasicQuery ("update player_profile set " +
		               "profile_remain_points = " + txtCoins.text+
		               " where profile_id = " + profile_id);
		
		db.CloseDB();
	}
	
	void OnApplicationQuit()
	{
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");	
		
		db.BasicQuery("update level"+level+"_score " +
		              "set score"+level+ "_time = '"+ myTimer.ToString("F0") +"' " +
		              "where (profile_id = "+ profile_id + ") and " +
		              "(bugtong"+ level +"_id = " + bugtong_id +")");
		db.BasicQuery ("update player_profile set " +
		               "profile_remain_points = " + txtCoins.text+
		               " where profile_id = " + profile_id);
		
		db.CloseDB();
	}
	
	/// <summary>
	/// rand chooses bugtong_nxt; a score row with the current timer and 'Active' is inserted only
	/// when the user has none for that id.
	/// </summary>
	void sunod() 
	{
		
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList chk = db.SingleSelectWhereTwo ("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(chk.Count < 1)
		{
			db.BasicQuery("insert into level"+ level +"_score(profile_id,"+
			              "bugtong"+level+"_id,"+
			              "score"+level+"_time,"+
			              "score"+level+"_status)"+
			              "values("+
			              profile_check.user_id+", "+
			              bugtong_nxt +", "+
			              "'"+myTimer.ToString("F0")+"', "+
			              "'Active')");
			db.CloseDB();
		}
		else
		{
			db.CloseDB();
		}
	}
	
	/// <summary>
	/// The int Random.Range excludes its upper bound, giving 1 to bgtLast - 1. It tries again
	/// recursively on this puzzle's own id or on an id already 'Deactive' for the user.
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
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList chk = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if(chk.Count > 0)
			{
				rand();
			}
		}
		
	}
	
	/// <summary>
	/// Loads ChooseOne once the user has 50 or more 'Deactive' rows in this level; sunod is called
	/// whether or not that happens.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList chk = db.SingleSelectWhereTwo ("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		if(chk.Count >= 50)
		{
			Application.LoadLevel("ChooseOne");
		}
		sunod();
	}
}
