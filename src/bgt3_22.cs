/*
 * Runs level-3 puzzle 22 with four answer slots. Start loads the puzzle text and answer from
 * bugtong.db, along with the active profile's coins and the time saved for this puzzle. Update
 * counts down and compares the slots with the answer on every frame. Its static fields are
 * separate from bgt3_21's, and its wrong-answer reset clears bgt3_22_ltr_click.counter. Once
 * solved, it credits 5 points a single time, marks the puzzle Deactive, picks an unsolved next
 * puzzle through chkBgtNum, sunod and rand, and animates five coins. Pause and quit save the timer
 * and the coin display.
 */
using UnityEngine;
using System.Collections;

public class bgt3_22 : MonoBehaviour {
	public TextMesh txtBugtong1;
	
	string bugtong1;
	string word1;
	string ans;
	public Material empty_box;
	
	/// <summary>
	/// Four slots. Each slot's letter is the first character of its material name.
	/// </summary>
	public GameObject[] ltr = new GameObject[4];
	public TextMesh txtCoins;
	
	/// <summary>
	/// Static remaining time. Start replaces the 250 default with this puzzle's stored value.
	/// </summary>
	public static float myTimer = 250;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	
	/// <summary>
	/// Cleared once solved, so the saved time is the value at the moment of solving.
	/// </summary>
	private bool timer_start = true;	
	/// <summary>
	/// Lets the database credit and next-puzzle pick run only on the first solved frame.
	/// </summary>
	private bool anim_start = true;
	
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	public GameObject[] coins = new GameObject[5];
	
	public AudioClip narrator;
	
	public AudioClip wrong;
	
	public AudioClip correct;
	
	/// <summary>
	/// False after the correct sound has played; the wrong-answer check also waits for it to be
	/// true.
	/// </summary>
	public static bool audio_wrong = true;
	
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	/// <summary>
	/// Eight choice tiles against four slots, so the restore loop below covers 8 choices but only 4
	/// slots.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	
	// Use this for initialization
	void Start () {
		
		Screen.SetResolution(480,800,true);
		
		level = 3;
		bugtong_id = 22;
		
		//play narrator audio
		if(profile_check.narr_audio)
			AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position);
		
		dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		
		dB.OpenDB("bugtong.db");
		
		// Row fields by position: 1 is the puzzle text and 2 the answer word.
		ArrayList resultGet = dB.SingleSelectWhere("level" + level +"_bugtong", "*","bugtong" + level + "_id","=", bugtong_id.ToString());
		
		
		bugtong1 = resultGet[1].ToString();
		// LINE in the stored text becomes a line break.
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		
		word1 = resultGet[2].ToString();
		
		
		
		// Coins are field 3 and the profile id is field 0 of the Active profile.
		resultGet = dB.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");	
		
		num_coin = int.Parse(resultGet[3].ToString());
		
		profile_id = resultGet[0].ToString();
		
		resultGet = dB.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=",profile_id,"bugtong" + level + "_id","=",bugtong_id.ToString());
		
		// Field 3 of the score row is the time left, carried over from whichever puzzle created
		// the row.
		myTimer = float.Parse(resultGet[3].ToString());
		dB.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString ();
		
		//change the volume of the background theme
		if(GameObject.Find ("One shot audio") == null)
			audio.volume = 0.5f;
		
		
		if(timer_start == true)
		{
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				// Shown rounded, so 0.4 seconds left displays as 0.
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			if(myTimer <= 0)
			{
				// At zero the time-up scene is requested and this puzzle's time is reset to 250 in
				// the database.
				Application.LoadLevel("timesup");
				dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		
				dB.OpenDB("bugtong.db");
				dB.BasicQuery("update level" + level + "_score set score" + level + "_time = (" + 250 + ") where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				dB.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = " + profile_id);
				dB.CloseDB();
			}
		}
		
		// Four first characters concatenated, compared with the answer word on every frame.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1);
		
		
		
		if (ans == word1){
					// The Lerp factor is Time.time × 0.005 clamped to 1. At 50 seconds of play
					// each frame covers a quarter of the remaining distance.
					correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), Time.time * 0.005f);
					
					timer_start = false;
					
					
					if(anim_start)
					{
						//total
						dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		
						dB.OpenDB("bugtong.db");
						// The database gains 5 points at once, while num_coin waits for anim6.
						dB.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
						// Marking the puzzle Deactive is what rand and chkBgtNum treat as solved.
						dB.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
						dB.CloseDB();
						
						// Runs after the Deactive write so the count and the next pick both see
						// this puzzle as solved.
						chkBgtNum();
						
						
						// Coin chain: 1 second, then four half-second steps, so coins are added
						// 3.5 seconds after solving.
						Invoke("anim1",1);
					}
					
					conf[0].enableEmission = true;
					conf[1].enableEmission = true;
					conf[2].enableEmission = true;
					
					
					if(audio_wrong)
					{
						audio.Stop();
						AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);
						audio_wrong = false;
						
						
					}
					
					anim_start = false;
				}else{
					if(audio_wrong)
					{
						// Checks for a wrong guess only when all four slots hold letters.
						if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
						ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && 
						ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && 
						ltr[3].renderer.material.name.Substring(0,9) != "empty_box")
						{
					AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
					
					bgt3_22_ltr_click.counter = 0;
					
					// The placed choice tiles come back; ones removed by a hint stay hidden.
					for(int i = 0; i <= 7; i++)
					{
						for(int s = 0; s <= ltr.Length - 1; s++)
						{
							// A slot with an enabled collider was filled by the player. Every
							// choice sharing its letter returns, so repeated letters come back
							// together.
							if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
							{
								ltr_choices[i].renderer.enabled = true;
								ltr_choices[i].collider.enabled = true;
							}
						}
					}
					
					// Clears only player-filled slots, leaving hint letters in place.
					for(int i = 0; i <= 3; i++)
					{
						if(ltr[i].collider.enabled == true)
						{
							ltr[i].renderer.material = empty_box;
						}
					}
						}
					}
				}
		
		
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("main");
	}
	
	
	/// <summary>
	/// Five chained steps half a second apart; each destroys the previous coin and animates the
	/// next.
	/// </summary>
	void anim1()
	{
		coins[0].animation.Play();
		Invoke("anim2",0.5f);
	}
	
	
	void anim2()
	{
		Destroy (coins[0]);
		coins[1].animation.Play();
		Invoke ("anim3",0.5f);
	}
	
	void anim3()
	{
		Destroy (coins[1]);
		coins[2].animation.Play();
		Invoke ("anim4",0.5f);
	}
	
	void anim4()
	{
		Destroy (coins[2]);
		coins[3].animation.Play();
		Invoke ("anim5",0.5f);
	}
	
	void anim5()
	{
		Destroy (coins[3]);
		coins[4].animation.Play();
		Invoke ("anim6",0.5f);
	}
	
	void anim6()
	{
		Destroy (coins[4]);
		
		// Matches the displayed coins to the 5 points credited when the answer was accepted.
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Writes the time left, as quoted text, and the on-screen coin count.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		dB.OpenDB("bugtong.db");
		dB.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		dB.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id); 
		dB.CloseDB();
	}
	
	void OnApplicationQuit()
	{
		dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		dB.OpenDB("bugtong.db");
		dB.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		dB.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id); 
		dB.CloseDB();
	}
	
	
	/// <summary>
	/// Ensures the chosen next puzzle has a score row, starting a new one as Active with the time
	/// left now.
	/// </summary>
	void sunod()
	{
		rand();
		
		dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		
		dB.OpenDB("bugtong.db");
		
		ArrayList resultGet = dB.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong" + level + "_id","=",bugtong_nxt.ToString());
		
		if(resultGet.Count < 1)
		{
			dB.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)" +
			"values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
			dB.CloseDB();
		}
		else
		{
			dB.CloseDB();
		}
	}
	
	
	void rand()
	{
		// The upper bound is exclusive, so bgtLast itself is never drawn.
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		
		// Redraws recursively until the id is neither this puzzle nor one already marked Deactive
		// for this user.
		if(bugtong_nxt == bugtong_id)
			rand();
		else
		{
			dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
			
			dB.OpenDB("bugtong.db");
			
			ArrayList resultGet = dB.SingleSelectWhereThree("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score" + level + "_status","=","'Deactive'","bugtong" + level + "_id","=",bugtong_nxt.ToString());
			dB.CloseDB();
			
			if(resultGet.Count > 0)
			{
				rand();
			}
		}				
	}
	
	
	/// <summary>
	/// At 50 or more solved puzzles at this level the ClickTimes scene is requested, and the next
	/// puzzle is still prepared.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
			
			dB.OpenDB("bugtong.db");
			
			ArrayList resultGet = dB.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"score" + level + "_status","=","'Deactive'");
			dB.CloseDB();
			
			if(resultGet.Count >= 50)
				Application.LoadLevel("ClickTimes");
		
		sunod();
	}
}
