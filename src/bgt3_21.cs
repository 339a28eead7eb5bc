/*
 * Runs one level-3 puzzle screen with eight letter slots. Start loads the puzzle text and answer
 * word from bugtong.db, along with the active profile's coins and the time saved for this puzzle.
 * Update counts the time down and compares the slots with the answer on every frame. The
 * ltr_click, ltr_retrieve and hint scripts fill and empty the slots, and they share state with
 * this class through its static fields. On a correct answer the database is credited once,
 * chkBgtNum, sunod and rand pick the next puzzle, and a timed chain of anim methods plays the coin
 * reward.
 */
using UnityEngine;
using System.Collections;

public class bgt3_21 : MonoBehaviour {
	public TextMesh txtBugtong1;
	
	string bugtong1;
	string word1;
	string ans;
	public Material empty_box;
	
	/// <summary>
	/// Answer slots, read left to right. The first character of each slot's material name is taken
	/// as the letter the slot holds, so an empty slot reads as the first character of empty_box.
	/// </summary>
	public GameObject[] ltr = new GameObject[8];
	public TextMesh txtCoins;
	
	/// <summary>
	/// Seconds left. It is static so the skip script can copy it into the next puzzle's score row.
	/// Start replaces the 250 default with the value stored for this puzzle.
	/// </summary>
	public static float myTimer = 250;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	
	/// <summary>
	/// Cleared on a correct answer, which freezes the countdown at the value that gets saved.
	/// </summary>
	private bool timer_start = true;	
	/// <summary>
	/// Guards the one-time credit, next-puzzle pick and coin animation, because the correct branch
	/// keeps running on every later frame.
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
	/// Static flag shared with the retrieve and next-button scripts. It goes false once the correct
	/// sound has played, and is set true again when a slot is emptied or the next puzzle loads,
	/// which re-arms both the correct sound and the wrong-answer check.
	/// </summary>
	public static bool audio_wrong = true;
	
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	/// <summary>
	/// Tiles the player picks letters from. The wrong-answer reset re-shows them by matching the
	/// first letters of material names.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	
	// Use this for initialization
	void Start () {
		
		Screen.SetResolution(480,800,true);
		
		level = 3;
		bugtong_id = 21;
		
		//play narrator audio
		if(profile_check.narr_audio)
			AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position);
		
		dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		
		dB.OpenDB("bugtong.db");
		
		// Each query returns the matching row's fields by position: index 1 is the puzzle text and
		// index 2 the answer word.
		ArrayList resultGet = dB.SingleSelectWhere("level" + level +"_bugtong", "*","bugtong" + level + "_id","=", bugtong_id.ToString());
		
		
		bugtong1 = resultGet[1].ToString();
		// The stored text marks line breaks with the literal token LINE.
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		
		word1 = resultGet[2].ToString();
		
		
		
		// From the profile row whose status is Active, field 3 is the coin count and field 0 the
		// profile id.
		resultGet = dB.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");	
		
		num_coin = int.Parse(resultGet[3].ToString());
		
		profile_id = resultGet[0].ToString();
		
		resultGet = dB.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=",profile_id,"bugtong" + level + "_id","=",bugtong_id.ToString());
		
		// Field 3 of this profile's score row for the puzzle is the remaining time. Because sunod
		// and skip create that row from the current timer, time left on one puzzle carries into
		// the next.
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
				// F0 rounds to whole seconds, so 12.6 shows as 13.
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			if(myTimer <= 0)
			{
				// Out of time: the time-up scene is requested, this puzzle's stored time goes back
				// to 250, and remaining points are copied from the profile's levelscore2 column.
				Application.LoadLevel("timesup");
				dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		
				dB.OpenDB("bugtong.db");
				dB.BasicQuery("update level" + level + "_score set score" + level + "_time = (" + 250 + ") where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				dB.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = " + profile_id);
				dB.CloseDB();
			}
		}
		
		// Rebuilt every frame from all eight slots, so it always mirrors the board as it is shown.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) +
		
		ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1) + ltr[6].renderer.material.name.Substring(0,1) + ltr[7].renderer.material.name.Substring(0,1);
		
		
		
		// This branch runs on every frame while the answer stays correct, so work that must happen
		// once sits behind anim_start and audio_wrong.
		if (ans == word1){
					// Vector3.Lerp clamps its factor at 1, and Time.time counts from game start.
					// After 100 seconds of play each frame moves the banner half the remaining
					// distance, and from 200 seconds on it jumps straight to the target.
					correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), Time.time * 0.005f);
					
					timer_start = false;
					
					
					if(anim_start)
					{
						//total
						dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		
						dB.OpenDB("bugtong.db");
						// Writes 5 points to both totals in the database right away. The on-screen
						// num_coin catches up only when anim6 runs.
						dB.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
						// Stores the frozen time and marks the puzzle Deactive, which rand, skip
						// and chkBgtNum read as solved.
						dB.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
						dB.CloseDB();
						
						// Runs after the Deactive update, so the solved count includes this puzzle
						// and rand skips it.
						chkBgtNum();
						
						
						// Starts the coin chain after one second. The chain ends 3.5 seconds after
						// solving (1 + 5 × 0.5), when anim6 adds the coins.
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
						// Only a fully filled board counts as a wrong guess; a partly filled board
						// is left alone.
						if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
						ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && 
						ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && 
						ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
						
						ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && 
						ltr[5].renderer.material.name.Substring(0,9) != "empty_box" && 
						ltr[6].renderer.material.name.Substring(0,9) != "empty_box" && 
						ltr[7].renderer.material.name.Substring(0,9) != "empty_box")
						{
					AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
					
					// Resets the tap counter kept by the letter-tile script.
					bgt3_21_ltr_click.counter = 0;
					
					// Re-shows every choice tile whose letter matches a slot with an enabled
					// collider. Hint-filled slots have their collider disabled, so their letters
					// are not returned. With a repeated letter, every choice carrying it is shown
					// again.
					for(int i = 0; i <= 7; i++)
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
					
					// Empties only the player-filled slots; hint letters stay in place.
					for(int i = 0; i <= 7; i++)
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
	/// Each step destroys the previous coin, plays the next coin's animation and schedules the
	/// following step half a second later, covering all five coins.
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
		
		// Brings the displayed count up to the 5 points already written when the answer was
		// accepted.
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Saves the remaining time, quoted as text, and the coin count as shown on screen.
	/// </summary>
	void OnApplicationPause()
	{
		dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		dB.OpenDB("bugtong.db");
		dB.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		dB.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id); 
		dB.CloseDB();
	}
	
	/// <summary>
	/// Makes the same two writes as on pause.
	/// </summary>
	void OnApplicationQuit()
	{
		dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
		dB.OpenDB("bugtong.db");
		dB.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		dB.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id); 
		dB.CloseDB();
	}
	
	
	/// <summary>
	/// Picks the next puzzle and makes sure it has a score row. A missing row is inserted as Active
	/// with the current remaining time; an existing row is left unchanged.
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
		// Random.Range with integers excludes its upper bound, so if bgtLast were 51, ids 1 to 50
		// could be drawn.
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		
		// Redraws by recursion until the id is neither the current puzzle nor one this user has
		// marked Deactive.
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
	/// Counts this user's Deactive rows at this level. At 50 or more the ClickTimes scene is
	/// requested, and sunod still runs afterwards in either case.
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
