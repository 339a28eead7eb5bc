/*
 * Runs one level-4 word puzzle. Start loads the riddle text, the expected answer, the active
 * profile's coins and the saved countdown from bugtong.db. Several of these fields are static so
 * that the hint, letter, skip and next-button scripts in this scene can read and change them. Each
 * frame Update counts the timer down, builds an answer from the first letters of the eight box
 * materials and compares it with the stored word. A match rewards the player once, marks the
 * riddle solved and picks the next one. A full but wrong row sends the placed tiles back. The
 * pause and quit handlers save the timer and coins.
 */
using UnityEngine;
using System.Collections;

public class bgt4_25 : MonoBehaviour {
	
	/// <summary>
	/// Cleared on a correct answer, which stops both the countdown and the time-out branch for the
	/// rest of the scene.
	/// </summary>
	bool timer_start = true;
	
	public static string profile_id;
	/// <summary>
	/// Coin balance held in memory. The hint scripts subtract 4 and write the result back, and the
	/// coin animation adds 5 after a solve.
	/// </summary>
	public static int num_coin;
	public static int bugtong_id;
	/// <summary>
	/// Id chosen by rand after a solve; the next button loads the scene built from it.
	/// </summary>
	public static int bugtong_nxt;
	public static int level;
	
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	/// <summary>
	/// Answer boxes in answer order. An empty box carries a material whose name starts with
	/// empty_box; a filled box carries the letter tile's material, whose first character is the
	/// letter.
	/// </summary>
	public GameObject[] ltr = new GameObject[8];
	string bugtong1;
	string word1;
	
	string ans;
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	/// <summary>
	/// Seconds left. It is static so that skip can copy it into the next riddle's score row, and
	/// Start replaces the 200 with the saved value.
	/// </summary>
	public static float myTimer = 200.0f;
	
	/// <summary>
	/// Limits the rewards and database updates to the first frame on which the answer matches,
	/// since the match branch keeps running every frame after that.
	/// </summary>
	bool anim_start = true;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Static, so it keeps its value across scene loads. It is cleared once the correct clip plays
	/// and set again by the retrieve and next-button scripts. The wrong-answer check in Update runs
	/// only while it is true.
	/// </summary>
	public static bool audio_wrong = true;
	
	/// <summary>
	/// Choice tiles the player clicks. A tile is hidden when placed and shown again by the
	/// wrong-answer reset.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	public GameObject correct_bg;
	
	public GameObject[] coins = new GameObject[5];
	
	// Use this for initialization
	void Start () 
	{
		Screen.SetResolution(480, 800,true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 4;
		bugtong_id = 25;
		
		if(profile_check.narr_audio)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		
		dbAccess dbAccess = GetComponent<dbAccess>();
		
		//FILL BUGTONG FROM DATABSE
		dbAccess.OpenDB("bugtong.db");
		// Reads this riddle's row. Position 1 of the returned list is the riddle text, with LINE
		// marking each line break, and position 2 is the answer that Update compares against.
		ArrayList result = dbAccess.SingleSelectWhere("level"+ level + "_bugtong","*","bugtong" + level + "_id","=",bugtong_id.ToString());
		
		bugtong1 = result[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = result[2].ToString();
		
		//KUHA NG P COINS
		result = dbAccess.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		
		// profile_id has to be read here, because the timer query below needs it.
		num_coin = int.Parse(result[3].ToString());
		profile_id = result[0].ToString();
		//KUHA NG TIMER
		result = dbAccess.SingleSelectWhereTwo("level"+ level + "_score","*","profile_id","=",profile_id,"bugtong" + level + "_id","=",bugtong_id.ToString());
		// Position 3 of this player's score row for the riddle holds the remaining seconds, so the
		// countdown resumes from the saved value.
		myTimer = float.Parse(result[3].ToString());
		dbAccess.CloseDB();

	}
	
	// Update is called once per frame
	void Update () 
	{
		txtCoins.text = num_coin.ToString();
		
		// PlayClipAtPoint creates temporary objects named One shot audio. Once none are left, the
		// scene's own source is set to half volume.
		if(!GameObject.Find("One shot audio"))
		{
			audio.volume = 0.5f;
		}
		
		if(timer_start)
		{
			if(myTimer > 0.0f)
			{
				// Counts down by frame time and shows whole seconds; 12.6 is shown as 13.
				myTimer -= Time.deltaTime;
    			txtSeconds.text = myTimer.ToString("F0");
			}
			
			// On time-out the player is sent to the timesup scene and 200 is stored as this
			// riddle's time.
			if(myTimer <= 0.0f)
			{
				//dito ilalagay yung database commands for timer
				Application.LoadLevel("timesup");
				
				dbAccess dbAccess = GetComponent<dbAccess>();
				dbAccess.OpenDB("bugtong.db");
				dbAccess.BasicQuery("update level" + level + "_score set score" + level + "_time = (200) where (profile_id = "+ profile_id +") and (bugtong" + level + "_id = "+ bugtong_id +")");
				dbAccess.BasicQuery("update player_profile set profile_remain_points = levelscore3 where profile_id = "+ profile_id +"");
				dbAccess.CloseDB();
			}
		}
		
		// Each box adds the first character of its material name, so an empty box adds the e of
		// empty_box.
		ans = ltr[0].renderer.material.name.Substring(0,1) +
			  ltr[1].renderer.material.name.Substring(0,1) +
			  ltr[2].renderer.material.name.Substring(0,1) +
			  ltr[3].renderer.material.name.Substring(0,1) +
			  ltr[4].renderer.material.name.Substring(0,1) +
			  ltr[5].renderer.material.name.Substring(0,1) +
			  ltr[6].renderer.material.name.Substring(0,1) +
			  ltr[7].renderer.material.name.Substring(0,1);
		
		
		
		if(ans == word1)
		{
			// t grows with Time.time. At 40 seconds of play, each frame moves the banner 20
			// percent of the remaining gap; from 200 seconds on, Lerp clamps t to 1 and the banner
			// lands on the target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3 (-0.0000004832502f, -0.0000006589573f,-.5258341f), Time.time * 0.005f);
			
			timer_start = false;
			
			if(anim_start)
			{
				dbAccess dbAccess = GetComponent<dbAccess>();
				dbAccess.OpenDB("bugtong.db");
				// The database gets the 5-point reward here. num_coin only gains its 5 when the
				// coin animation ends.
				dbAccess.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+ profile_id +"" );

				// Saves the rounded time (143.4 is stored as 143) and marks the riddle Deactive.
				// rand, skip and chkBgtNum treat that status as solved.
				dbAccess.BasicQuery("update level" + level + "_score set score" + level + "_time = "+ myTimer.ToString("F0") +", score" + level + "_status = 'Deactive' where (profile_id = "+ profile_id +") and (bugtong" + level + "_id = "+ bugtong_id +")");
				dbAccess.CloseDB();
				// chkBgtNum opens the database itself, so it has to run after the close above.
				chkBgtNum();
				// anim1 fires at 1 second and each later step comes half a second after the last,
				// so num_coin rises at 3.5 seconds.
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
		else if(audio_wrong)
		{
			// Only a row with no empty box counts as a wrong answer; a partly filled row is left
			// alone.
			if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && 
			   ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
			   ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
			   ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
			   ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
			   ltr[5].renderer.material.name.Substring(0,9) != "empty_box" &&
			   ltr[6].renderer.material.name.Substring(0,9) != "empty_box" &&
			   ltr[7].renderer.material.name.Substring(0,9) != "empty_box"
			   )
			{
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				// bgt4_25_ltr_click increments this counter and stops it at 4.
				bgt4_25_ltr_click.counter = 0;
				
				for (int i=0; i <= 7; i++)
				{
					 // A tile comes back when a box the player filled holds its letter.
					 for (int s = 0; s <= ltr.Length - 1; s++)
					 {
						// An enabled collider marks a box the player filled. Hint-filled boxes
						// have their collider off, so their letters are not handed back.
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
						{
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					 }
				}
				// This runs after the return loop because that loop reads the letters still in the
				// boxes. Hint-filled boxes keep their letters.
				for (int i=0; i <= 7; i++)
				{
					
					
					if(ltr[i].collider.enabled)
					{
						ltr[i].renderer.material = empty_box;
					}
				}
				
			}
		}
		
		
		if (Input.GetKeyDown(KeyCode.Escape)) { Application.LoadLevel("main");}
		
	}
	
	/// <summary>
	/// Each step plays one coin's animation, and the next step, half a second later, destroys that
	/// coin.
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
		// Matches the 5 points already written to the database at solve time.
		num_coin += 5;
	}
	
	/// <summary>
	/// Saves the rounded timer and the displayed coin count, which Update refreshes from num_coin
	/// every frame.
	/// </summary>
	void OnApplicationPause ()
	{
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");

		dbAccess.BasicQuery("update level" + level + "_score set score" + level + "_time = '"+ myTimer.ToString("F0") +"' where (profile_id = "+ profile_id +") and (bugtong" + level + "_id = "+ bugtong_id +")");
		dbAccess.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = "+ profile_id +"");
		dbAccess.CloseDB();
	}
	
	void OnApplicationQuit()
	{
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");

		dbAccess.BasicQuery("update level" + level + "_score set score" + level + "_time = '"+ myTimer.ToString("F0") +"' where (profile_id = "+ profile_id +") and (bugtong" + level + "_id = "+ bugtong_id +")");
		dbAccess.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = "+ profile_id +"");
		dbAccess.CloseDB();
	}
	
	/// <summary>
	/// rand picks the next riddle. An Active score row carrying the current timer is then inserted,
	/// unless this player already has a row for that id; that row is where the next puzzle's Start
	/// reads its time.
	/// </summary>
	void sunod()
	{
		rand();
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		ArrayList result_nxt = dbAccess.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+ level + "_id" , "=",bugtong_nxt.ToString());
		
		
		if(result_nxt.Count < 1)
		{
			dbAccess.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values("+ profile_check.user_id +", "+ bugtong_nxt +", '" + myTimer.ToString("F0") + "', 'Active')");
			dbAccess.CloseDB();
		}
		else
		{
			
			dbAccess.CloseDB();
		}
	}
	
	void rand()
	{
		// Draws an id from 1 up to btnMaglaro_click.bgtLast. It draws again, by recursion, when
		// the id is the current riddle or already has a Deactive row for this player, and each
		// retry opens and closes the database.
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id)
		{
			rand();
		}
		else
		{
			//CHECK if WALA NA SA SCORE
			dbAccess dbAccess = GetComponent<dbAccess>();
			dbAccess.OpenDB("bugtong.db");
			ArrayList result = dbAccess.SingleSelectWhereThree("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(), "score" + level + "_status","=","'Deactive'", "bugtong" + level + "_id","=", bugtong_nxt.ToString());
			dbAccess.CloseDB();
			
			if(result.Count > 0)
			{
				rand();
			}
		}
	}
	
	/// <summary>
	/// Reads this player's Deactive score rows. When the returned list has 50 or more entries,
	/// ChooseOne is loaded; sunod runs either way.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess dbAccess = GetComponent<dbAccess>();
		dbAccess.OpenDB("bugtong.db");
		ArrayList result = dbAccess.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(), "score" + level + "_status","=","'Deactive'");
	
		if(result.Count >= 50 )
		{
			Application.LoadLevel("ChooseOne");
		}
		
		dbAccess.CloseDB();
		sunod();
	}
}
