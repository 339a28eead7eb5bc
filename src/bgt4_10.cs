/*
 * Runs the level 4, puzzle 10 scene. Start reads the clue, the answer word, the active profile's
 * coins and the saved countdown from bugtong.db. Update counts down, builds the guess from the
 * slots' material names and compares it to the answer. On the first correct frame it writes the
 * reward and a 'Deactive' status, chkBgtNum, sunod and rand put the next unsolved puzzle into
 * bugtong_nxt, and anim1 to anim6 play the coin animation. The static fields are shared with the
 * scene's button and letter scripts, and pause or quit saves the timer and coins.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt4_10 : MonoBehaviour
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
	/// Static so the button and letter scripts can read them; Start fixes level and bugtong_id, and
	/// rand fills bugtong_nxt.
	/// </summary>
	public static int num_coin, bugtong_id, bugtong_nxt, level;
	public AudioClip narrator, wrong, correct;
	private bool timer_start = true, anim_start = true;

	/// <summary>
	/// Answer slots in order; each slot's material name starts with its letter, or with "empty_box"
	/// while the slot is unfilled.
	/// </summary>
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];

	public static float myTimer = 200.0f;
	/// <summary>
	/// Cleared after the correct sound plays; the retrieve and next-puzzle scripts set it back to
	/// true.
	/// </summary>
	public static bool audio_wrong = true;
	// Use this for initialization
	void Start () {
		Screen.SetResolution(480,800,true);

		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 4;
		bugtong_id = 10;

		if(profile_check.narr_audio == true)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		/*CONNECT TO DATABASE*/
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");	
			
		// Element 1 of the row is the clue, with "LINE" marking line breaks, and element 2 is the
		// answer compared in Update.
		ArrayList bugtong = db.SingleSelectWhere("level"+level+"_bugtong",
		                                         "*",
		                                         "bugtong"+level+"_id",
		                                         "=",
		                                         bugtong_id.ToString()
		                                         );

		bugtong1 = bugtong[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = bugtong[2].ToString();

		// Element 0 of the 'Active' profile row is its id and element 3 is its coin count.
		ArrayList player = db.SingleSelectWhere("player_profile",
		                                        "*",
		                                        "profile_status",
		                                        "=",
		                                        "'Active'"
		                                        );
		num_coin = int.Parse(player[3].ToString());
		profile_id = player[0].ToString();

		// The score row for this profile and puzzle must exist, since element 3, the remaining
		// seconds, is indexed without a check.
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


		// PlayClipAtPoint creates a temporary object named "One shot audio"; while none exists,
		// this object's volume is set to 0.5.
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
				// On time-out the stored time for this puzzle is set back to 200, and
				// profile_remain_points is copied from the levelscore3 column.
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
		// The guess takes the first letter of each slot's material name; an empty slot contributes
		// the "e" of "empty_box".
		ans = ltr[0].renderer.material.name.Substring(0,1) + 
			  ltr[1].renderer.material.name.Substring(0,1) +
			  ltr[2].renderer.material.name.Substring(0,1) +
			  ltr[3].renderer.material.name.Substring(0,1) +
			  ltr[4].renderer.material.name.Substring(0,1) +
			  ltr[5].renderer.material.name.Substring(0,1) +
			  ltr[6].renderer.material.name.Substring(0,1);
		if (ans == word1)
		{
			// Lerp clamps its fraction to 0..1. With Time.time at 20 the fraction is 0.1, so each
			// frame moves the panel a tenth of the remaining way to the fixed point; from 200
			// seconds on it lands there at once.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f),Time.time*0.005f);
			timer_start = false;
			if(anim_start == true)
			{
			dbAccess db = GetComponent<dbAccess>();
				
			db.OpenDB("bugtong.db");	
				
			// Adds 5 to both point columns; anim6 later adds the same 5 to num_coin so the display
			// catches up.
			db.BasicQuery ("update player_profile set " +
					       "profile_total_points = (profile_total_points + 5), " +
					       "profile_remain_points = (profile_remain_points + 5) " +
					       "where profile_id = " + profile_id + "");

			db.BasicQuery("update level"+level+"_score " +
					      "set score"+level+ "_time = "+ myTimer.ToString("F0") +", " +
					      "score"+level + "_status = 'Deactive' " +
					      "where (profile_id = "+ profile_id + ") and " +
					       "(bugtong"+ level +"_id = " + bugtong_id +")");
				db.CloseDB();
				chkBgtNum();
				// anim1 fires after 1 s and each later step follows 0.5 s apart, so num_coin is
				// updated 3.5 s after solving.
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
		        && ltr[4].renderer.material.name.Substring(0,9) != "empty_box"
		        && ltr[5].renderer.material.name.Substring(0,9) != "empty_box"
		        && ltr[6].renderer.material.name.Substring(0,9) != "empty_box")
		{
			// All slots are filled but the guess is wrong, so this plays the wrong sound, resets
			// the click counter and hands the player's letters back.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt4_10_ltr_click.counter = 0;
			// Any of the eight choices whose first letter matches a slot with an enabled collider
			// (filled by the player, not by a hint) is shown and made clickable again.
			for(int i = 0; i <= 7;i++)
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
			for(int j = 0; j <= 6;j++)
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
	/// Saves the remaining whole seconds and the coin count in txtCoins, which Update refreshes
	/// from num_coin every frame.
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
	/// Picks the next puzzle through rand. If this user has no score row for it, inserts one
	/// carrying the current timer with status 'Active'.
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
	/// Random.Range with int bounds excludes the upper one, so ids run from 1 to bgtLast - 1. It
	/// recurses until the id differs from this puzzle and has no 'Deactive' row for the user,
	/// opening the database on every try.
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
	/// Counts this user's 'Deactive' rows in the level; at 50 or more the ChooseOne scene is
	/// loaded, and sunod runs either way.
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
