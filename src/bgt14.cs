/*
 * Runs the six-slot puzzle scene for id 14. Start loads the puzzle text, the expected word, the
 * active player's coin balance and the remaining time saved on the score row. Update counts that
 * time down and compares the first characters of the six slot materials with the word on every
 * frame. A correct word pays points, marks the puzzle 'Deactive', registers a random next puzzle
 * and plays coins one by one. A full but wrong word sends the letters that were not placed by
 * hints back to the choice row. The static fields are shared with the companion button and slot
 * scripts and survive scene changes.
 */
using UnityEngine;
using System.Collections;
using System;

public class bgt14 : MonoBehaviour {

	public TextMesh txtBugtong1;
	public Material empty_box;
	private string bugtong1;
	private string word1;
	private string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id, bugtong_nxt;
	public static int level;
	/// <summary>
	/// Overwritten in Start by the time stored for this player and puzzle, so the countdown resumes
	/// from the value the previous scene saved.
	/// </summary>
	public static float myTimer=350f;
	public AudioClip narrator, wrong, correct;
	/// <summary>
	/// Gates both the wrong-answer reset and the single correct clip; a match clears it, and it is
	/// set again when a slot is emptied or the next scene is chosen.
	/// </summary>
	public static bool audio_wrong=true;
	private bool timer_start=true;
	private bool anim_start=true;
	
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices=new GameObject[8];

	void Start () {

		Screen.SetResolution (480, 800, true);

		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 1;
		bugtong_id=14;
		
		if(profile_check.narr_audio==true)
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		
		//Gets Bugtongs, Objects and Words
		dbAccess DB = GetComponent<dbAccess>();
		DB.OpenDB("bugtong.db");
		// The row for id 14 supplies the display text in field 1, with each LINE marker made into
		// a line break, and the expected word in field 2.
		ArrayList entryList = DB.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		bugtong1 = (entryList[1].ToString());
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = (entryList[2].ToString());
		//Gets player profile information
		entryList = DB.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(entryList[3].ToString());
		profile_id = entryList[0].ToString();
		entryList = DB.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		// Field 3 of the score row is used with no count check, so that row has to exist before
		// this scene loads; sunod and skip create such rows.
		myTimer = float.Parse(entryList[3].ToString());
		DB.CloseDB();		
	}

	// Update is called once per frame
	void Update () {
		
		txtCoins.text = num_coin.ToString ();
		audio.volume = 0.5f;
		
		if(!GameObject.Find("One shot audio"))
			audio.volume = 0.5f;  
		
		
		if (timer_start==true) {
			if (myTimer > 0f) {
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString ("F0");
				
	 
			}
			if(myTimer <= 0f) {
				Application.LoadLevel("timesup");
				
				//Update score Time if finished without answer
				dbAccess DB = GetComponent<dbAccess>();
				DB.OpenDB("bugtong.db");
				DB.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				DB.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				DB.CloseDB();
			}
		}
		
		// Six first characters in slot order, for example materials starting A, B, C, D, E, F,
		// give "ABCDEF" for the exact comparison with the stored word.
		ans = ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)+
			ltr[2].renderer.material.name.Substring(0,1)+ltr[3].renderer.material.name.Substring(0,1)+
			ltr[4].renderer.material.name.Substring(0,1)+ltr[5].renderer.material.name.Substring(0,1);
		
		if(ans == word1)
		{
			// The factor Time.time × 0.005 reaches 0.5 at 100 s of play time, moving the panel
			// halfway each frame, and 1 at 200 s, where it lands on the target at once.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position,
				new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), Time.time * 0.005f);
			timer_start=false;
			if(anim_start==true)
			{
				//Update time if answered correctly
				dbAccess DB = GetComponent<dbAccess>();
				DB.OpenDB("bugtong.db");
				// Both point totals gain 5 at once, and the 'Deactive' status written next keeps
				// rand and skip from offering this puzzle again.
				DB.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				DB.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				DB.CloseDB();
				chkBgtNum();	
				
				
			
				// The coin chain then steps every 0.5 s, ending with anim6 at 3.5 s.
				Invoke("anim1",1);
			}
			conf[0].enableEmission=true;
			conf[1].enableEmission=true;
			conf[2].enableEmission=true;
			if(audio_wrong==true)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong=false;
			}
			
			anim_start=false;
		}
		else if(audio_wrong==true && ltr[0].renderer.material.name.Substring(0,9)!="empty_box"
		   && ltr[1].renderer.material.name.Substring(0,9)!="empty_box"
		   && ltr[2].renderer.material.name.Substring(0,9)!="empty_box"
		   && ltr[3].renderer.material.name.Substring(0,9)!="empty_box"
		   && ltr[4].renderer.material.name.Substring(0,9)!="empty_box"
		   && ltr[5].renderer.material.name.Substring(0,9)!="empty_box")
		{
			// All six names start with something other than empty_box; each name needs at least
			// nine characters, or Substring throws.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt14_ltr_click.counter=0;
			for(int x=0; x<=7; x++)
			{
				for(int s = 0; s <= ltr.Length - 1; s++)
				{
					// Hint-filled slots have their collider disabled and are left alone; for every
					// other slot, each choice with a matching first character becomes visible and
					// tappable again.
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1))
					{
						ltr_choices[x].renderer.enabled=true;
						ltr_choices[x].collider.enabled=true;
					}
				}
			}
			// Clears only the player-filled slots, after the loop above has read their letters.
			for(int y=0;y<=5; y++)
			{
				if(ltr[y].collider.enabled==true)
					ltr[y].renderer.material = empty_box;
				
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("main");
		
	}
	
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
		// Matches the 5 coins already written to the database when the answer was accepted.
		num_coin = (num_coin+5);
	}
	
	/// <summary>
	/// Stores the remaining seconds and the coin count shown on screen, which Start reads back on
	/// the next load of this scene.
	/// </summary>
	private void OnApplicationPause()
	{
		dbAccess DB = GetComponent<dbAccess>();
		DB.OpenDB("bugtong.db");
		DB.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		DB.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		DB.CloseDB();
	}
	
	private void OnApplicationQuit()
	{
		dbAccess DB = GetComponent<dbAccess>();
		DB.OpenDB("bugtong.db");
		DB.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		DB.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		DB.CloseDB();
	}
	
	/// <summary>
	/// After rand picks an id, adds an 'Active' score row with the current time for it, unless one
	/// exists already.
	/// </summary>
	void sunod()
	{
		
		rand();
		dbAccess DB = GetComponent<dbAccess>();
		DB.OpenDB("bugtong.db");
		
		ArrayList entryList = DB.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		if(entryList.Count<1)
		{
			DB.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)" +
				"values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			DB.CloseDB();
			
		}
		else
		{
			DB.CloseDB();		
		}	
	}

	/// <summary>
	/// Int Range never returns bgtLast, so with 51 the draw is 1 to 50; the current id or an id
	/// already marked 'Deactive' for this user triggers another call to rand.
	/// </summary>
	void rand()
	{
		bugtong_nxt = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);

		if(bugtong_nxt==bugtong_id)
			rand();
		else
		{	
			//checks if generated number is already used
			dbAccess DB = GetComponent<dbAccess>();
			DB.OpenDB("bugtong.db");
			ArrayList entryList = DB.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'",
			                                                "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			DB.CloseDB();
			if(entryList.Count>0)
				rand();
		}
	}

	/// <summary>
	/// Requests the BatoPik scene once 50 or more puzzles at this level are 'Deactive', and calls
	/// sunod either way.
	/// </summary>
	void chkBgtNum()
	{
		//checks if already 50 bugtongs are used and return to previous lvl
		dbAccess DB = GetComponent<dbAccess>();
		DB.OpenDB("bugtong.db");

		ArrayList entryList = DB.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), 
		                                              "score"+level+"_status", "=", "'Deactive'");
		DB.CloseDB();

		if(entryList.Count>=50)
			Application.LoadLevel("BatoPik");
		sunod();

	}
}
