/*
 * Runs the same riddle screen for a four-letter answer. Start loads the riddle, the answer, the
 * active profile, its coins and the saved time from bugtong.db. Update runs the countdown, builds
 * the word from the slots and checks it. A correct word writes the award and 'Deactive' status,
 * picks the next riddle through chkBgtNum, sunod and rand, and starts the coin chain. A full but
 * wrong word returns only the tiles the player placed and empties those slots.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt3_20 : MonoBehaviour {
	
	public TextMesh txtBugtong1;
	
	public Material empty_box;
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	public static string profile_id;
	public static int num_coin, bugtong_id, bugtong_nxt;
	public static int level;
	
	public AudioClip narrator,wrong, correct;
	
	private string bugtong1,word1,ans;
	
	private bool timer_start = true;
	private bool anim_start = true;
	
	/// <summary>
	/// The four answer slots; each slot's letter is the first character of its material name.
	/// </summary>
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public GameObject correct_bg;
	
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	/// <summary>
	/// Eight pickable tiles; after a wrong answer, only those matching a letter the player placed
	/// come back.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	
	/// <summary>
	/// Static, so bgt3_20_skip can copy it into the next riddle's row; Start replaces the 250
	/// default with the saved time.
	/// </summary>
	public static float myTimer = 250;
	public static bool audio_wrong = true;
	
	void Start () {
		Screen.SetResolution(480,800,true);
		level = 3;
		bugtong_id = 20;
		
		if(profile_check.narr_audio)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// Column 1 of the row is the riddle text, with "LINE" as line breaks, and column 2 is the
		// answer.
		ArrayList list = db.SingleSelectWhere("level" + level + "_bugtong", "*" ,"bugtong" + level + "_id", "=", bugtong_id.ToString());
		
		bugtong1 = list[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		
		word1 = list[2].ToString();
		
		list = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		// Column 3 of the 'Active' profile row is the coin count, and column 0 is the id used in
		// every later query.
		num_coin = int.Parse(list[3].ToString());
		profile_id = list[0].ToString();
		
		list = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
		// The countdown continues from the time stored in this riddle's score row.
		myTimer = float.Parse(list[3].ToString());
		db.CloseDB();
	}
	
	void Update () {
		txtCoins.text = num_coin.ToString();
		
		if(!GameObject.Find("One shot audio"))
		{
			// Once no "One shot audio" object from PlayClipAtPoint remains, this object's audio
			// returns to half volume.
			audio.volume = 0.5f;
		}
		
		if(timer_start)
		{
			if (myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			if (myTimer <= 0)
			{
				// The queries below still run after LoadLevel returns; the riddle's stored time is
				// reset to 250.
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = (250) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")" + "" );
				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = " + profile_id + "");
				db.CloseDB();
			}
		}
		
		// Materials named a…, b…, c… and d… give "abcd"; an empty slot adds "e".
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1);
		
		if(ans == word1)
		{
			// At Time.time 10 the banner moves 5% of the remaining distance per frame, and from
			// 200 s on t clamps to 1 and it lands at once.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
			
			timer_start = false;
			
			//CORRECT
			if(anim_start)
			{
				// anim_start goes false at the end of this branch, so this award runs only on the
				// first correct frame.
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				// The rounded time and 'Deactive' status mark the riddle as solved for rand,
				// chkBgtNum and bgt3_20_skip.
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + 
				              level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")" + "" );
				
				db.CloseDB();
				chkBgtNum();
				Invoke("anim1",1.0f);
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			if(audio_wrong)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false;
		}
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box")
		{
			//INCORRECT
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			
			// Reached when no slot shows empty_box yet the word is wrong, and only while
			// audio_wrong is true.
			bgt3_20_ltr_click.counter = 0;
			// A tile comes back if its first letter matches a slot that is still clickable; placed
			// "a" and "b" bring back every tile starting with a or b, while slots with their
			// collider off return nothing.
			for(int i = 0; i <= 7 ; i++)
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
			// Empties only the clickable slots; slots whose collider is off keep their letter.
			for(int j = 0; j <= 3; j++)
			{
				if(ltr[j].collider.enabled)
				{
					ltr[j].renderer.material = empty_box;
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// Each step plays one coin, destroys the one before and schedules the next 0.5 s later, ending
	/// with anim6 3.5 s after the award.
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
		// Updates only the on-screen count; the database was credited when the award was made.
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Persists the rounded time and the displayed coins on pause; OnApplicationQuit repeats this
	/// on exit.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + 
		              profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")" + "" );
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
		db.CloseDB();
	}
	
	void OnApplicationQuit()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + 
		              profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")" + "" );
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
		db.CloseDB();
	}
	
	/// <summary>
	/// After rand chooses the next riddle, a row with the current time and 'Active' status is
	/// inserted only if the user has none for it.
	/// </summary>
	void sunod()
	{
		rand ();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList list = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id",
		                                         "=", bugtong_nxt.ToString());
		if(list.Count < 1){
			
			db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values("
			              + profile_check.user_id + ", " + bugtong_nxt + ", " + "'" + myTimer.ToString("F0") + "', " + 
			              "'" + "Active" + "'" + ")");
			
			db.CloseDB();
		}
		else{
			db.CloseDB();
		}
	}
	
	void rand()
	{
		// The upper bound is excluded, so the pick is 1 to bgtLast - 1; it is drawn again when it
		// equals this riddle or is already 'Deactive'.
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id)
			rand ();
		else
		{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList list = db.SingleSelectWhereThree("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=","'Deactive'", "bugtong" + level + "_id",
			                                           "=", bugtong_nxt.ToString());
			db.CloseDB();
			
			if(list.Count > 0)
			{
				rand();
			}
		}
	}
	
	/// <summary>
	/// 50 or more 'Deactive' rows load ClickTimes; sunod runs either way because LoadLevel returns.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList list = db.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=","'Deactive'");
		db.CloseDB();
		
		if(list.Count >= 50)
		{
			Application.LoadLevel("ClickTimes");
		}
		
		sunod ();
	}
}
