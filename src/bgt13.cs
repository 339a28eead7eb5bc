/*
 * Runs one puzzle scene with four letter slots. Start reads the puzzle text, the expected word,
 * the active player's coins and the stored remaining time from the database. Update then counts
 * that time down and, every frame, rebuilds the answer from the first character of each slot's
 * material name, which the letter-click, hint and retrieve scripts change. A match writes points
 * and a 'Deactive' status, registers a random next puzzle and runs a timed chain of coin
 * animations. Four filled slots holding a wrong word send the player-placed letters back to the
 * choices. The static fields are shared with those scripts and keep their values across scene
 * loads.
 */
using UnityEngine;
using System.Collections;
using System;

public class bgt13 : MonoBehaviour {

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
	/// Start replaces this with the time stored on the player's score row, so the remaining time
	/// carries over between puzzle scenes.
	/// </summary>
	public static float myTimer=350f;
	public AudioClip narrator, wrong, correct;
	/// <summary>
	/// Must be true for the wrong-answer reset to run and for the correct clip to play; a match
	/// clears it, and emptying a slot or moving to the next puzzle sets it again.
	/// </summary>
	public static bool audio_wrong=true;
	private bool timer_start=true;
	private bool anim_start=true;
	
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices=new GameObject[8];

	void Start () {

		Screen.SetResolution (480, 800, true);

		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 1;
		bugtong_id=13;
		
		if(profile_check.narr_audio==true)
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		
		//Gets Bugtongs, Objects and Words
		dbAccess DB = GetComponent<dbAccess>();
		DB.OpenDB("bugtong.db");
		// Field 1 is the display text, with each LINE marker turned into a line break, and field 2
		// is the expected word.
		ArrayList entryList = DB.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		bugtong1 = (entryList[1].ToString());
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = (entryList[2].ToString());
		//Gets player profile information
		entryList = DB.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(entryList[3].ToString());
		profile_id = entryList[0].ToString();
		entryList = DB.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		// Field 3 is read without a count check, so this player's score row for the puzzle must
		// exist; sunod and the skip script insert such rows.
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
		
		// Materials named A…, B…, C…, D… in slot order give "ABCD", which is compared
		// case-sensitively with the stored word.
		ans = ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)+
			ltr[2].renderer.material.name.Substring(0,1)+ltr[3].renderer.material.name.Substring(0,1);
		
		if(ans == word1)
		{
			// The lerp factor is Time.time × 0.005: at 100 s the panel covers half the remaining
			// distance each frame, and from 200 s on it jumps straight to the target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position,
				new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), Time.time * 0.005f);
			timer_start=false;
			if(anim_start==true)
			{
				//Update time if answered correctly
				dbAccess DB = GetComponent<dbAccess>();
				DB.OpenDB("bugtong.db");
				// The 'Deactive' status is what rand and skip check, so this puzzle is not offered
				// again.
				DB.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				DB.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				DB.CloseDB();
				chkBgtNum();	
				
				
			
				// anim1 to anim6 then fire at 1, 1.5, 2, 2.5, 3 and 3.5 seconds.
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
		   && ltr[3].renderer.material.name.Substring(0,9)!="empty_box")
		{
			// All four material names start with something other than empty_box; each name needs
			// at least nine characters, or Substring throws.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt13_ltr_click.counter=0;
			for(int x=0; x<=7; x++)
			{
				for(int s = 0; s <= ltr.Length - 1; s++)
				{
					// A slot with a disabled collider was filled by a hint and keeps its letter;
					// any other slot makes every choice with the same first character visible and
					// tappable again.
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1))
					{
						ltr_choices[x].renderer.enabled=true;
						ltr_choices[x].collider.enabled=true;
					}
				}
			}
			for(int y=0;y<=3; y++)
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
		// The database already received these 5 coins when the answer matched; this brings the
		// displayed count level with it.
		num_coin = (num_coin+5);
	}
	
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
	/// Inserts an 'Active' row carrying the current remaining time for the id that rand picked,
	/// unless a row for that id already exists.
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
	/// Range with int bounds excludes the upper one, so a bgtLast of 51 gives 1 to 50; the current
	/// id, or an id with a 'Deactive' row for this user, makes rand call itself again.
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
	/// With 50 or more 'Deactive' rows at this level the BatoPik scene is requested; sunod runs in
	/// either case.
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
