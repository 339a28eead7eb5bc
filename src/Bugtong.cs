/*
 * MonoBehaviours for a riddle screen where the player spells the answer by moving letter tiles
 * into answer slots. Letter tiles fill the first empty slot, and clicking a filled slot sends its
 * letter back. Hint buttons spend 4 coins to reveal a slot or hide a decoy tile, and skip or next
 * buttons switch scenes by riddle id. bgt7 runs its scene: it loads the riddle, coins and saved
 * time from SQLite, counts down, reads the answer from the slots' material initials and rewards a
 * match. Static fields (num_coin, audio_wrong, level, bugtong_id, bugtong_nxt, counter, hint)
 * carry state between these components and across scene loads.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt6_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	/// <summary>
	/// Parallel arrays: ltr[i] is an answer slot and ltr_check[i] holds the letter material that
	/// belongs in slot i, so both must be filled in the same order.
	/// </summary>
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];

	/// <summary>
	/// Records, at the same index as the slot, the name of each letter revealed by a hint.
	/// </summary>
	public static string[] hint = new string[5];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}

	// change to unclick
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;

		// insert hint here

		if(bgt6.num_coin >= 4)
		{
			// Setting cnt to the last index makes the loop end after the first empty slot, so each
			// click reveals one letter. For example, with slots 0 and 1 filled, only slot 2 is
			// filled and charged.
			for(int cnt = 0; cnt <= ltr.Length - 1; cnt++)
			{
				// The first nine characters are compared so that an instanced name such as
				// "empty_box (Instance)" still matches. Every slot's material name must be at
				// least nine characters long, or Substring throws.
				if(ltr[cnt].renderer.material.name.Substring(0,9) == "empty_box")
				{
					// assign
					ltr[cnt].renderer.material = ltr_check[cnt].renderer.material;
					// A slot with its collider disabled ignores retrieve clicks, so the revealed
					// letter stays in place.
					ltr[cnt].collider.enabled = false;
					// The source tile is moved far out of view rather than disabled.
					ltr_check[cnt].transform.position = new Vector3(100,100,0);

					hint[cnt] = ltr_check[cnt].gameObject.name;

					cnt = ltr.Length - 1;

					// deduct coins
					dbAccess db1 = GetComponent<dbAccess>();

					// The static balance is reduced before the write, so the stored value is the
					// new one: 10 coins become 6 in both memory and the database.
					bgt6.num_coin -= 4;

					db1.OpenDB("bugtong.db");
					db1.BasicQuery("update player_profile set profile_remain_points = " + bgt6.num_coin + 
								" where profile_id = " + bgt6.profile_id + "");

					db1.CloseDB();
				}
			}

			// This runs once per click whenever the player has at least 4 coins, whether or not a
			// slot was filled. Unlike bgt6_ltr_click, it has no cap at 4.
			bgt6_ltr_click.counter++;
		}
	}
}





/// <summary>
/// On release, with at least 4 coins, hides the first still-visible tile in ltr_uncheck and stores
/// the reduced balance.
/// </summary>
public class bgt6_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[3];

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	// change to unclick
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		
		// insert hint here

		if(bgt6.num_coin >= 4)
		{

			for(int cnt = 0; cnt <= ltr_uncheck.Length - 1; cnt++)
			{
				// renderer.renderer resolves to the same renderer. Its visibility serves as the
				// test for a tile that is still on offer.
				if(ltr_uncheck[cnt].renderer.renderer.enabled == true)
				{
					ltr_uncheck[cnt].renderer.enabled = false;
					ltr_uncheck[cnt].collider.enabled = false;

					// This ends the loop, so each click removes one tile and costs 4 coins once.
					cnt = ltr_uncheck.Length - 1;
					
					// deduct coins
					dbAccess db1 = GetComponent<dbAccess>();

					bgt6.num_coin -= 4;

					db1.OpenDB("bugtong.db");
					db1.BasicQuery("update player_profile set profile_remain_points = " + bgt6.num_coin + 
					               " where profile_id = " + bgt6.profile_id + "");
					
					db1.CloseDB();
				}
			}
		}
	}
}

/// <summary>
/// Letter tile that, on release, copies its own material into the first empty answer slot and then
/// hides itself and stops taking clicks.
/// </summary>
public class bgt6_ltr_click : MonoBehaviour {

 	/// <summary>
 	/// A static counter shared with bgt6_hint_add. Here it is incremented on each tile click up to
 	/// 4.
 	/// </summary>
 	public static int counter;
	private GameObject[] ltr = new GameObject[5];

	// Use this for initialization
	void Start () {

		// Slots are found by name once at Start, so the scene needs objects named ltr1 to ltr5.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		for (int cnt = 0; cnt <= ltr.Length - 1; cnt++)
		{
			if(ltr[cnt].renderer.material.name.Substring(0,9) == "empty_box")
			{
				// The slot takes the tile's material. The first character of that material name is
				// then the letter the answer check reads.
				ltr[cnt].renderer.material = gameObject.renderer.material;
				// When no slot is empty, nothing is copied and the tile stays visible and
				// clickable.
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				
				cnt = ltr.Length - 1;
			}
		}

		// The cap holds the counter at 4: a click at 4 leaves it at 4, while a click at 2 makes it
		// 3.
		if(counter < 4)
		{
			counter++;
		}
	
		Debug.Log(counter.ToString());

	}
}

/// <summary>
/// Answer slot that, on press, sends its letter back to the tiles and empties itself.
/// </summary>
public class bgt6_ltr_retrieve : MonoBehaviour {

	public Material emptybox;

	private string obj_mat;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		// The first character of the material name is used as the name of the source tile. A
		// material named "A (Instance)" gives "A", so tiles must be named by their single letter.
		obj_mat = gameObject.renderer.material.name.Substring(0,1);

		// Pressing an empty slot does nothing.
		if (!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;

			gameObject.renderer.material = emptybox;
			// Setting this re-arms the puzzle's wrong-board check and its correct-answer sound
			// after the board changes.
			bgt6.audio_wrong = true;

		}

	}
}

/// <summary>
/// Skip button that picks a random riddle, rewrites the current riddle's score row to the new one,
/// and loads that riddle's scene.
/// </summary>
public class bgt6_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;

	/// <summary>
	/// Holds the whole number from Random.Range, so it prints without decimals in queries and in
	/// the scene name. For example, 12 gives scene "lvl1_bugtong12".
	/// </summary>
	private float bugtong_id;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	// change to unclick
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;

		skip();
	}
	
	private void skip()
	{
		// The integer overload excludes the maximum, so candidates run from 1 to bgtLast - 1.
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);

		// save contents
		
		dbAccess db1 = GetComponent<dbAccess>();
		
		db1.OpenDB("bugtong.db");
		
		// CHECK IF BUGTONG ALREADY ON LIST
		
		ArrayList arrData1 = db1.SingleSelectWhereThree("level" + bgt6.level + "_score", "*", "profile_id", 
		                                               "=", profile_check.user_id.ToString(),
		                                               "score" + bgt6.level + "_status", "=", "'Deactive'",
		                                               "bugtong" + bgt6.level + "_id", "=", bugtong_id.ToString());
		
		// A candidate equal to the current riddle, or already marked 'Deactive' for this profile,
		// is redrawn by recursion. The database is closed before each retry because each call
		// opens it again.
		if(bugtong_id == bgt6.bugtong_id)
		{
			db1.CloseDB();
			
			skip();
		}
		else if(arrData1.Count > 0)
		{
			db1.CloseDB();
			
			skip();
		}
		else
		{
			// The current riddle's row is deleted and a fresh 'Active' row for the new riddle is
			// inserted with the remaining time, so the clock carries over to the next scene.
			db1.BasicQuery("delete from level" + bgt6.level + "_score where (profile_id = " + profile_check.user_id + 
			               ") and (bugtong" + bgt6.level + "_id = " + bgt6.bugtong_id + ")");
			
			db1.BasicQuery("insert into level" + bgt6.level + "_score(profile_id,bugtong" + bgt6.level + "_id,score" + bgt6.level + 
			               "_time,score" + bgt6.level + "_status)" +
			               "values(" + profile_check.user_id + ", " +
			               bugtong_id + ", '" +
			               bgt6.myTimer.ToString("F0") + "', 'Active')");

			db1.CloseDB();
			
			Application.LoadLevel("lvl" + bgt6.level + "_bugtong" + bugtong_id);
		}
	}	
}

/// <summary>
/// Next button that loads the riddle id that bgt6 already stored in bugtong_nxt.
/// </summary>
public class bgt6_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	// change to unclick
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;

		// audio_wrong is static and survives the scene load, so it is reset here for the next
		// puzzle.
		bgt6.audio_wrong = true;
		Application.LoadLevel("lvl" + bgt6.level + "_bugtong" + bgt6.bugtong_nxt);
	}
}

/// <summary>
/// Runs a four-slot riddle scene for level 1, riddle 7: loading data, the countdown, checking the
/// answer each frame, the reward and the save on pause or quit.
/// </summary>
public class bgt7 : MonoBehaviour {

	public TextMesh txtBugtong1;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	public GameObject[] ltr = new GameObject[4];
	public Material empty_box;

	public static string profile_id;
	public static int num_coin;

	/// <summary>
	/// Default time in seconds. Start replaces it with the stored time, and on timeout the stored
	/// time is reset to this same 350.
	/// </summary>
	public static float myTimer = 350f;

	private string bugtong1;
	private string word1;
	private string ans;

	/// <summary>
	/// Turned off once the answer matches, which freezes the countdown.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// Because Update runs every frame, this guard makes the reward queries, next-riddle choice and
	/// coin animation happen only on the first matching frame.
	/// </summary>
	private bool anim_start = true;

	public GameObject correct_bg;
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];

	/// <summary>
	/// Set to false after the correct sound plays. Retrieve clicks and the next button set it to
	/// true again.
	/// </summary>
	public static bool audio_wrong = true;

	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	public GameObject[] ltr_choices = new GameObject[8];

	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	// Use this for initialization
	void Start () 
	{
		Screen.SetResolution(480,800,true);

		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		// These values name the tables and columns used below, for example level1_bugtong and
		// bugtong1_id.
		level = 1;
		bugtong_id = 7;

		if(profile_check.narr_audio == true)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess db1 = GetComponent<dbAccess>();
		
		db1.OpenDB("bugtong.db");
		
		// In the riddle row, column 1 is the riddle text, with "LINE" marking line breaks, and
		// column 2 is the answer word.
		ArrayList arrBugtong1 = db1.SingleSelectWhere("level" + level + "_bugtong",
		                                             "*","bugtong" + level + "_id",
		                                             "=", bugtong_id.ToString());
		bugtong1 = arrBugtong1[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");

		word1 = arrBugtong1[2].ToString();

		// GET COINS

		ArrayList arrData = db1.SingleSelectWhere("player_profile","*","profile_status","=", "'Active'");
		
		num_coin = int.Parse(arrData[3].ToString());
		profile_id = arrData[0].ToString();

		// A score row for this profile and riddle must already exist. Its column 3 is the saved
		// time, and an empty result makes the index throw.
		ArrayList arrData2 = db1.SingleSelectWhereTwo("level" + level + "_score", "*", 
                                               "profile_id", "=", profile_id,
                                               "bugtong" + level + "_id", "=", bugtong_id.ToString());
		
		// GET TIMER
		myTimer = float.Parse(arrData2[3].ToString());

		db1.CloseDB();	
	}
	
	// Update is called once per frame
	void Update () 
	{
		txtCoins.text = num_coin.ToString();

		audio.volume = 0.5f;

		GameObject soundObject = GameObject.Find("One shot audio");

		if(!soundObject)
		{
			audio.volume = 0.5f;
		}

		// TIME
		if(timer_start == true)
		{
			if(myTimer > 0f)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// On timeout, the saved time is reset to 350 and the remaining coins to 0.
			if(myTimer <= 0f)
			{
				Application.LoadLevel("timesup");

				dbAccess db1 = GetComponent<dbAccess>();

				db1.OpenDB("bugtong.db");
				
				db1.BasicQuery("update level" + level + "_score set score" + level + 
				               "_time = (350) where (profile_id = " + profile_id + 
				               ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				
				db1.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = " + 
				               profile_id);

				db1.CloseDB();
			}

		}


		// The answer is the first character of each slot's material name, so an empty slot adds
		// 'e'. Slots holding letters A, B, C and D give "ABCD".
		ans = "" + ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + 
			ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1);

		if(ans == word1)
		{
			// Time.time * 0.005 is the interpolation factor and grows with play time, so the panel
			// closes in faster later on. At Time.time 100 the factor is 0.5, and from 200 on it
			// reaches the target at once.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), 
			                                             Time.time * 0.005f);

			timer_start = false;

			// count coins

			if(anim_start == true)
			{
				dbAccess db1 = GetComponent<dbAccess>();
				
				db1.OpenDB("bugtong.db");
				
				// Adds 5 to both coin totals in the database. The in-memory num_coin gets its 5
				// later in anim6, so the display rises after the animation.
				db1.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				
				// update score table

				db1.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + 
				               "_status = 'Deactive' where (profile_id = " + profile_id + 
				               ") and (bugtong" + level + "_id = " + bugtong_id + ")");

				db1.CloseDB();

				chkBgtNum();

				// Starts the coin animation chain: five coins at 0.5-second steps, ending 3
				// seconds from this call.
				Invoke("anim1", 1.0f);
			}

			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;

			if(audio_wrong == true)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;

			}

			anim_start = false;
		}
		else if(audio_wrong == true)
		{
			// A full board that does not match: play the wrong sound, reset the click counter and
			// return the letters the player placed.
			if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
			   ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box")
			{
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);

				bgt7_ltr_click.counter = 0;

				// A choice tile is shown again when its initial matches a slot whose collider is
				// still on. Hinted slots have disabled colliders, so their letters stay with them.
				for(int cnt = 0; cnt <= 7; cnt++)
				{
					for(int s = 0; s <= 3; s++)
					{
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[cnt].renderer.material.name.Substring(0,1))
						{
							ltr_choices[cnt].renderer.enabled = true;
							ltr_choices[cnt].collider.enabled = true;
						}
					}
				}
				
				// Only player-placed slots are cleared. After this the board is no longer full, so
				// the check does not repeat on the next frame.
				for(int cnt = 0; cnt <= 3; cnt++)
				{
					if(ltr[cnt].collider.enabled == true)
					{
						ltr[cnt].renderer.material = empty_box;
					}
				}
			}
		}

		// Escape, which is the Android back key, returns to the main scene.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}

	}

	/// <summary>
	/// Each step plays one coin animation, and the next step destroys that coin before playing its
	/// own.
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
		
		// add coins 			

		num_coin += 5; 

	}
	
	/// <summary>
	/// Saves the remaining time and the coins shown in txtCoins, which Update copies from num_coin
	/// each frame.
	/// </summary>
	void OnApplicationPause()
	{
		
		dbAccess db1 = GetComponent<dbAccess>();
		
		db1.OpenDB("bugtong.db");


		db1.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + 
		               myTimer.ToString("F0") + "' where (profile_id = " + 
		               profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");

		db1.BasicQuery("update player_profile set profile_remain_points = " + 
		               txtCoins.text + " where profile_id = " + 
		               profile_id );

		db1.CloseDB();

	}

	void OnApplicationQuit()
	{
		
		dbAccess db1 = GetComponent<dbAccess>();
		
		db1.OpenDB("bugtong.db");
		
		db1.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + 
		               myTimer.ToString("F0") + "' where (profile_id = " + 
		               profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		
		db1.BasicQuery("update player_profile set profile_remain_points = " + 
		               txtCoins.text + " where profile_id = " + 
		               profile_id );

		db1.CloseDB();

	}

	/// <summary>
	/// Chooses the next riddle through rand and, if this profile has no score row for it yet,
	/// inserts an 'Active' row carrying the current remaining time.
	/// </summary>
	private void sunod()
	{
		rand();
		
		dbAccess db1 = GetComponent<dbAccess>();
		
		db1.OpenDB("bugtong.db");
		
		// CHECK IF BUGTONG ALREADY ON LIST
		
		ArrayList arrData = db1.SingleSelectWhereTwo("level" + level + "_score", "*", 
		                                             "profile_id", "=", profile_check.user_id.ToString(),
		                                             "bugtong" + level + "_id", "=",  bugtong_nxt.ToString());
		
		if(arrData.Count < 1)
		{
			db1.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + 
			               "_time,score" + level + "_status)" +
			               "values(" + profile_check.user_id + ", " +
			               bugtong_nxt + ", '" +
			               myTimer.ToString("F0") + "', 'Active')");
			
			db1.CloseDB();
		}
		else
		{
			db1.CloseDB();
		}
	}
	
	private void rand()
	{
		// Like skip, this draws ids from 1 to bgtLast - 1 and redraws by recursion when the id is
		// the current riddle or is already 'Deactive'.
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
		
		if (bugtong_nxt == bugtong_id)
		{
			rand();
		}
		else
		{

			dbAccess db1 = GetComponent<dbAccess>();

			db1.OpenDB("bugtong.db");
			ArrayList arrData1 = db1.SingleSelectWhereThree("level" + level + "_score", "*", 
			                                               "profile_id", "=", profile_check.user_id.ToString(),
			                                               "score" + level + "_status", "=", "'Deactive'",
			                                               "bugtong" + level + "_id", "=", bugtong_nxt.ToString());

			db1.CloseDB();

			if(arrData1.Count > 0)
			{
				rand();
			}


		}
	}
	
	/// <summary>
	/// Counts this profile's solved ('Deactive') rows in the level.
	/// </summary>
	private void chkBgtNum()
	{

		// count number of check = Deactive
		
		dbAccess db1 = GetComponent<dbAccess>();
		
		db1.OpenDB("bugtong.db");
		ArrayList arrData1 = db1.SingleSelectWhereTwo("level" + level + "_score", "*", 
		                                              "profile_id", "=", profile_check.user_id.ToString(),
		                                              "score" + level + "_status", "=", "'Deactive'");

		db1.CloseDB();

		// At 50 or more solved riddles this requests the BatoPik scene, yet sunod still runs
		// afterwards to prepare a next riddle.
		if(arrData1.Count >= 50)
		{
			Application.LoadLevel("BatoPik");
		}
		
		sunod();
		
	}

}

/// <summary>
/// Four-slot copy of bgt6_hint_add, working on bgt7's coins and profile.
/// </summary>
public class bgt7_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	
	public static string[] hint = new string[4];
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	// change to unclick
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		
		// insert hint here
		
		if(bgt7.num_coin >= 4)
		{
			for(int cnt = 0; cnt <= ltr.Length - 1; cnt++)
			{
				if(ltr[cnt].renderer.material.name.Substring(0,9) == "empty_box")
				{
					// assign
					ltr[cnt].renderer.material = ltr_check[cnt].renderer.material;
					// A disabled collider also makes bgt7's wrong-board reset leave this slot
					// filled.
					ltr[cnt].collider.enabled = false;
					ltr_check[cnt].transform.position = new Vector3(100,100,0);
					
					hint[cnt] = ltr_check[cnt].gameObject.name;
					
					cnt = ltr.Length - 1;
					
					// deduct coins
					dbAccess db1 = GetComponent<dbAccess>();
					
					bgt7.num_coin -= 4;
					
					db1.OpenDB("bugtong.db");
					db1.BasicQuery("update player_profile set profile_remain_points = " + bgt7.num_coin + 
					               " where profile_id = " + bgt7.profile_id + "");
					
					db1.CloseDB();
				}
			}
			
			// Shares the uncapped increment of bgt6_hint_add.
			bgt7_ltr_click.counter++;
		}
	}
}






/// <summary>
/// Four-tile copy of bgt6_hint_remove, charging against bgt7.num_coin.
/// </summary>
public class bgt7_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	// change to unclick
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		
		// insert hint here

		if(bgt7.num_coin >= 4)
		{

			for(int cnt = 0; cnt <= ltr_uncheck.Length - 1; cnt++)
			{
				// The first visible tile is the one hidden, and the loop ends after it.
				if(ltr_uncheck[cnt].renderer.renderer.enabled == true)
				{
					ltr_uncheck[cnt].renderer.enabled = false;
					ltr_uncheck[cnt].collider.enabled = false;

					cnt = ltr_uncheck.Length - 1;
					
					// deduct coins
					dbAccess db1 = GetComponent<dbAccess>();

					bgt7.num_coin -= 4;

					db1.OpenDB("bugtong.db");
					db1.BasicQuery("update player_profile set profile_remain_points = " + bgt7.num_coin + 
					               " where profile_id = " + bgt7.profile_id + "");
					
					db1.CloseDB();
				}
			}
		}
	}
}

/// <summary>
/// Four-slot copy of bgt6_ltr_click. The scene needs objects named ltr1 to ltr4.
/// </summary>
public class bgt7_ltr_click : MonoBehaviour {

 	public static int counter;
	private GameObject[] ltr = new GameObject[4];

	// Use this for initialization
	void Start () {

		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		for (int cnt = 0; cnt <= ltr.Length - 1; cnt++)
		{
			// The same nine-character prefix test as the puzzle's full-board check.
			if(ltr[cnt].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[cnt].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				
				cnt = ltr.Length - 1;
			}
		}

		if(counter < 4)
		{
			counter++;
		}
	
		Debug.Log(counter.ToString());

	}
}

/// <summary>
/// Four-slot copy of bgt6_ltr_retrieve.
/// </summary>
public class bgt7_ltr_retrieve : MonoBehaviour {

	public Material emptybox;

	private string obj_mat;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		// The tile's object name must equal the first character of its letter material name.
		obj_mat = gameObject.renderer.material.name.Substring(0,1);

		if (!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;

			gameObject.renderer.material = emptybox;
			bgt7.audio_wrong = true;

		}

	}
}

/// <summary>
/// Skip for the four-slot puzzle, following the same draw, redraw and row rewrite as bgt6_skip.
/// </summary>
public class bgt7_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;

	private float bugtong_id;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	// change to unclick
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;

		skip();
	}
	
	private void skip()
	{
		// Candidates run from 1 to bgtLast - 1.
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);

		// save contents
		
		dbAccess db1 = GetComponent<dbAccess>();
		
		db1.OpenDB("bugtong.db");
		
		// CHECK IF BUGTONG ALREADY ON LIST
		
		ArrayList arrData1 = db1.SingleSelectWhereThree("level" + bgt7.level + "_score", "*", "profile_id", 
		                                               "=", profile_check.user_id.ToString(),
		                                               "score" + bgt7.level + "_status", "=", "'Deactive'",
		                                               "bugtong" + bgt7.level + "_id", "=", bugtong_id.ToString());
		
		if(bugtong_id == bgt7.bugtong_id)
		{
			db1.CloseDB();
			
			skip();
		}
		else if(arrData1.Count > 0)
		{
			db1.CloseDB();
			
			skip();
		}
		else
		{
			// The current riddle's row is replaced by an 'Active' row for the drawn one, with
			// bgt7's remaining time.
			db1.BasicQuery("delete from level" + bgt7.level + "_score where (profile_id = " + profile_check.user_id + 
			               ") and (bugtong" + bgt7.level + "_id = " + bgt7.bugtong_id + ")");
			
			db1.BasicQuery("insert into level" + bgt7.level + "_score(profile_id,bugtong" + bgt7.level + "_id,score" + bgt7.level + 
			               "_time,score" + bgt7.level + "_status)" +
			               "values(" + profile_check.user_id + ", " +
			               bugtong_id + ", '" +
			               bgt7.myTimer.ToString("F0") + "', 'Active')");

			db1.CloseDB();
			
			Application.LoadLevel("lvl" + bgt7.level + "_bugtong" + bugtong_id);
		}
	}	
}

/// <summary>
/// Loads the riddle that bgt7.sunod stored in bugtong_nxt once the answer was solved.
/// </summary>
public class bgt7_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	// change to unclick
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;

		bgt7.audio_wrong = true;
		Application.LoadLevel("lvl" + bgt7.level + "_bugtong" + bgt7.bugtong_nxt);
	}

}
