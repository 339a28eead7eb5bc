/*
 * Runs riddle 23 of level 5 as a ten-letter puzzle. The flow matches the four-letter riddles:
 * Start reads the riddle, coins and saved time from bugtong.db, and Update counts down and
 * compares the ten slot letters with the stored answer. A correct answer saves points and Deactive
 * status, picks and pre-registers the next riddle, and runs the coin chain. A full wrong answer
 * puts back only the choice tiles whose letters sit in player-filled slots. The shared static
 * fields connect it to the hint, letter and button scripts for this riddle.
 */
using UnityEngine;
using System.Collections;

public class bgt5_23 : MonoBehaviour
{
	public static string profile_id;
	/// <summary>
	/// Loaded in Start and shared with the hint scripts, which subtract 4 per hint; anim6 adds 5.
	/// </summary>
	public static int num_coin;

	public TextMesh txtBugtong1, txtCoins, txtSeconds, txtSec;
	/// <summary>
	/// ans is rebuilt every frame from the first character of each slot's material and compared
	/// with word1.
	/// </summary>
	string bugtong1, word1, ans;
	public Material empty_box;
	public GameObject correct_bg;

	/// <summary>
	/// Slots in answer order; ltr_choices holds the ten tiles that can be placed into them.
	/// </summary>
	public GameObject[] ltr = new GameObject[10];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[10];

	/// <summary>
	/// Turned off on a correct answer, which stops the countdown at the seconds left.
	/// </summary>
	bool timer_start = true;
	/// <summary>
	/// Makes the reward writes and the coin animation happen once, though the correct branch
	/// repeats every frame.
	/// </summary>
	bool anim_start = true;

	/// <summary>
	/// Static so the skip and sunod code can store it in the next riddle's row.
	/// </summary>
	public static float myTimer = 150;
	/// <summary>
	/// Lets the wrong and correct sounds play once each. It is set back to true when a letter is
	/// taken back or the next button is pressed.
	/// </summary>
	public static bool audio_wrong = true;

	public AudioClip narrator, wrong, correct;

	/// <summary>
	/// level and bugtong_id are fixed in Start; bugtong_nxt is filled by rand.
	/// </summary>
	public static int bugtong_id, bugtong_nxt, level;

	void Start ()
	{
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 5;
		bugtong_id = 23;

		if (profile_check.narr_audio) {
			AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
		}

		dbAccess dbObj = this.GetComponent<dbAccess> ();
		dbObj.OpenDB ("bugtong.db");

		// Column 1 is the riddle text with LINE marking line breaks; column 2 is the ten-letter
		// answer.
		ArrayList cur = dbObj.SingleSelectWhere ("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString ());
		bugtong1 = cur [1].ToString ();
		txtBugtong1.text = bugtong1.Replace ("LINE", "\n");
		word1 = cur [2].ToString ();

		// Column 0 is the profile id and column 3 the coins. The id must be set before the score
		// query that uses it.
		cur = dbObj.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(cur[3].ToString ());
		profile_id = cur[0].ToString ();

		cur = dbObj.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString ());
		// The time saved for this riddle, written by an earlier sunod, skip or pause.
		myTimer = float.Parse(cur [3].ToString ());

		dbObj.CloseDB ();
	}
	
	void Update ()
	{
		txtCoins.text = num_coin.ToString();

		//volume sa sounds
		if (GameObject.Find ("One shot audio") == null) {
			// Restores half volume once no temporary PlayClipAtPoint object named "One shot audio"
			// exists.
			audio.volume = 0.5f;
		} 

		if (timer_start)
		{
			if (myTimer > 0f)
			{
				myTimer -= Time.deltaTime;
				// Shows whole seconds; for example, 9.5 displays as 10.
				txtSeconds.text = myTimer.ToString("F0");
			}
			if (myTimer <= 0f)
			{
				Application.LoadLevel("timesup");
				dbAccess dbObj = this.GetComponent<dbAccess>();
				dbObj.OpenDB("bugtong.db");
				dbObj.BasicQuery("update level" + level + "_score set score"+level+"_time = (150) where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
				dbObj.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = " + profile_id);
				dbObj.CloseDB();
			}
		}
	
		//pgchk ng answer
		ans = ltr [0].renderer.material.name.Substring(0,1)+ltr [1].renderer.material.name.Substring(0,1)
			+ltr [2].renderer.material.name.Substring(0,1)+ltr [3].renderer.material.name.Substring(0,1)
			+ltr [4].renderer.material.name.Substring(0,1)+ltr [5].renderer.material.name.Substring(0,1)
			+ltr [6].renderer.material.name.Substring(0,1)+ltr [7].renderer.material.name.Substring(0,1)
			+ltr [8].renderer.material.name.Substring(0,1)+ltr [9].renderer.material.name.Substring(0,1);

		//pgchk ng tama answer
		if (ans == word1) {
			// The lerp factor is Time.time times 0.005, so it reaches 1 after 200 s since startup;
			// until then each frame covers that fraction of the remaining distance.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.0000004832500f,-0.0000006589573f,-0.5258341f),Time.time*0.005f);
			timer_start = false;		
			
			//reward system
			if (anim_start == true) {
				dbAccess dbObj = this.GetComponent<dbAccess>();
				dbObj.OpenDB("bugtong.db");
				
				// Adds 5 points, then stores the time left and the Deactive status that later
				// counts and draws use.
				dbObj.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				dbObj.BasicQuery ("update level"+level+"_score set score"+level+"_time = " + myTimer.ToString("F0") + ", score"+level+"_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
				
				dbObj.CloseDB();		
				chkBgtNum();
				// After 1 s the five coins animate 0.5 s apart, and the coins are credited at the
				// end.
				Invoke("anim1",1.0f);
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;		

			if (audio_wrong == true) {
				audio.Stop ();
				AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			// Cleared after the reward so later frames of the same correct answer do not repeat
			// it.
			anim_start = false;
		} 
		
		//pagkamali sa answer
		else if (audio_wrong == true && ltr [0].renderer.material.name.Substring(0,9) != "empty_box" && ltr [1].renderer.material.name.Substring(0,9) != "empty_box" && ltr [2].renderer.material.name.Substring(0,9) != "empty_box" 
			&& ltr [3].renderer.material.name.Substring(0,9) != "empty_box" && ltr [4].renderer.material.name.Substring(0,9) != "empty_box" && ltr [5].renderer.material.name.Substring(0,9) != "empty_box" 
			&& ltr [6].renderer.material.name.Substring(0,9) != "empty_box" && ltr [7].renderer.material.name.Substring(0,9) != "empty_box" && ltr [8].renderer.material.name.Substring(0,9) != "empty_box" 
			&& ltr [9].renderer.material.name.Substring(0,9) != "empty_box") {
			// Reached only when all ten slots hold letters and the guess is wrong; clearing the
			// slots below stops a repeat next frame.
			AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);
	
			bgt5_23_ltr_click.counter = 0;
			// A choice tile comes back only if some still-clickable slot shows its letter. Tiles
			// used by hint-locked slots, whose colliders are off, stay hidden. The bounds are
			// fixed at 0 to 9, the ten choices and slots.
			for (int i = 0; i <= 9; i++) {
				for (int s = 0; s <= ltr.Length - 1; s++) {
					if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices [i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			
			// Slots locked by a hint keep their letter; the others go back to empty_box.
			for (int i = 0; i <= 9; i++) {
				if(ltr[i].collider.enabled){
					ltr[i].renderer.material = empty_box;	
				}
			}
		}

		//Esc key
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
	}

	void anim1(){
		coins [0].animation.Play ();
		Invoke ("anim2",0.5f);
	}
	
	void anim2(){
		Destroy (coins [0]);
		coins [1].animation.Play ();
		Invoke ("anim3",0.5f);
	}
	
	void anim3(){
		Destroy (coins [1]);
		coins [2].animation.Play ();
		Invoke ("anim4",0.5f);
	}
	
	void anim4(){
		Destroy (coins [2]);
		coins [3].animation.Play ();
		Invoke ("anim5",0.5f);
	}
	
	void anim5(){
		Destroy (coins [3]);
		coins [4].animation.Play ();
		Invoke ("anim6",0.5f);
	}
	
	/// <summary>
	/// Ends about 3.5 s after solving and adds the 5 coins already counted in the database.
	/// </summary>
	void anim6(){
		Destroy (coins [4]);
		num_coin += 5;
	}

	/// <summary>
	/// Stores the seconds left and the coin text last drawn by Update for this profile.
	/// </summary>
	void OnApplicationPause(){
		dbAccess dbObj = this.GetComponent<dbAccess>();
		dbObj.OpenDB("bugtong.db");
		
		//update sa db ng tiempo
		dbObj.BasicQuery ("update level"+level+"_score set score"+level+"_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		
		dbObj.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
		dbObj.CloseDB();
	}
	
	void OnApplicationQuit(){
		dbAccess dbObj = this.GetComponent<dbAccess>();
		dbObj.OpenDB("bugtong.db");
		
		//update sa db ng tiempo
		dbObj.BasicQuery ("update level"+level+"_score set score"+level+"_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		
		dbObj.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
		dbObj.CloseDB();
	}
	
	/// <summary>
	/// Inserts an Active row for the drawn next riddle only if this profile has none. The current
	/// frozen time goes with it, so a riddle solved with 40 s left starts the next one at 40.
	/// </summary>
	void sunod(){
		rand ();
		
		dbAccess dbObj = this.GetComponent<dbAccess>();
		dbObj.OpenDB("bugtong.db");
		
		ArrayList cur = dbObj.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		
		if (cur.Count < 1) {
			dbObj.BasicQuery ("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)" +
				"values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString ("F0") + "', 'Active')");
			
			dbObj.CloseDB ();
		} else {
			dbObj.CloseDB ();
		}
	}
	
	void rand(){
		// Draws from 1 up to bgtLast; the upper bound is excluded when both arguments are int.
		bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);
		
		// Retries recursively until the draw differs from 23 and has no Deactive row for this
		// profile.
		if (bugtong_nxt == bugtong_id) {
			rand ();
		} else {
			dbAccess dbObj = this.GetComponent<dbAccess>();
			dbObj.OpenDB("bugtong.db");
			
			ArrayList cur = dbObj.SingleSelectWhereThree ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
			                                              "score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=", bugtong_nxt.ToString());
			
			dbObj.CloseDB ();
			
			if (cur.Count > 0) {
				rand ();
			}
		}
	}
	
	/// <summary>
	/// Sends the player to Finish once 50 or more level-5 riddles are Deactive for this profile;
	/// the next riddle is chosen either way.
	/// </summary>
	void chkBgtNum(){
		dbAccess dbObj = this.GetComponent<dbAccess>();
		dbObj.OpenDB("bugtong.db");
		
		ArrayList cur = dbObj.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status","=","'Deactive'");
		
		dbObj.CloseDB ();
		
		if (cur.Count >= 50) {
			Application.LoadLevel("Finish");
		}
		sunod();
	}
}
