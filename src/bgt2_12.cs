/*
 * Runs one riddle screen. Start loads the riddle text, the answer word, the active profile's coins
 * and the saved time from the database. Update counts the timer down, builds the current answer
 * from the first letter of each box's material, and compares it with the word. A correct answer
 * pays 5 coins, marks the riddle 'Deactive', picks the next riddle and plays a chained coin
 * animation. A full but wrong answer sends the letters back to the choices. The static fields are
 * shared with the hint, skip and letter scripts.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Controller for riddle 12 of level 2: loads the riddle, counts down the timer, checks the five
/// answer boxes each frame and stores the result.
/// </summary>
public class bgt2_12 : MonoBehaviour { 
	
	public TextMesh txtBugtong1, txtCoins, txtSeconds, txtSec;
	public Material empty_box;
	private string bugtong1, word1, ans;
	public GameObject correct_bg;
	/// <summary>
	/// Seconds left. Start overwrites it with the value saved in the score row.
	/// </summary>
	public static float myTimer = 300;
	public static string profile_id;
	public static int num_coin, bugtong_id, bugtong_nxt, level;
	/// <summary>
	/// Set to false once the correct sound plays, which keeps the sound from repeating each frame;
	/// the letter and next scripts set it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	/// <summary>
	/// timer_start stops the countdown after a correct answer, and anim_start limits the reward
	/// writes to one frame.
	/// </summary>
	private bool timer_start =	true, anim_start = true;
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	public AudioClip narrator, wrong, correct;
	
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 2;
		bugtong_id = 12;
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		} 
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList a = db.SingleSelectWhere("level" + level + "_bugtong", "*","bugtong" + level + "_id", "=",bugtong_id.ToString());
		bugtong1 = a[1].ToString();
		// The stored text marks line breaks with the token LINE.
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = a[2].ToString();
		
		a = db.SingleSelectWhere ("player_profile", "*", "profile_status", "=","'Active'");
		// Columns are read by position: column 3 holds the remaining coins and column 0 the
		// profile id.
		num_coin = int.Parse(a[3].ToString());
		profile_id = a[0].ToString();

		a = db.SingleSelectWhereTwo("level" + level + "_score", "*","profile_id", "=",profile_id,"bugtong" + level + "_id", "=",bugtong_id.ToString());
		// Restores the time left from column 3 of this riddle's score row, so a resumed riddle
		// keeps its clock.
		myTimer = float.Parse(a[3].ToString());

		db.CloseDB();		
	}
	
	void Update () {
		txtCoins.text = num_coin.ToString();
		// PlayClipAtPoint creates an object named "One shot audio", so the background volume is
		// set only when no such clip is playing.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}

		if(timer_start){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// On timeout the code still stores 300 as the time and then resets the remaining
			// points.
			if(myTimer <= 0){
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
		
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = (300) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		
				db.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
		
				db.CloseDB();
			}
		}
		
		// An empty box gives "e" here, so for example a box order of "a", "e" and three letters
		// cannot match a five-letter word with no "e" in that spot.
		ans = ltr[0].renderer.material.name.Substring (0,1) + 
		ltr[1].renderer.material.name.Substring (0,1) + 
		ltr[2].renderer.material.name.Substring (0,1) + 
		ltr[3].renderer.material.name.Substring (0,1) + 
		ltr[4].renderer.material.name.Substring (0,1);
		
		if(ans == word1){
			// The lerp factor grows with Time.time, so the panel moves a little further each frame
			// toward its target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.00000048325f, -0.0000006589573f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			if(anim_start){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				// The reward is written straight to the database here, while the on-screen count
				// rises by 5 only when anim6 runs.
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");				
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");				
				db.CloseDB();
				// chkBgtNum picks and registers the next riddle while this one is already marked
				// solved.
				chkBgtNum();
				Invoke("anim1", 1);
			}
			conf [0].enableEmission = true;
			conf [1].enableEmission = true;
			conf [2].enableEmission = true;
			if(audio_wrong){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if(audio_wrong){
			// This runs only when all five boxes hold a letter and the answer did not match.
			if(ltr[0].renderer.material.name.Substring (0,9) != "empty_box" && 
				ltr[1].renderer.material.name.Substring (0,9) != "empty_box" && 
				ltr[2].renderer.material.name.Substring (0,9) != "empty_box" && 
				ltr[3].renderer.material.name.Substring (0,9) != "empty_box" && 
				ltr[4].renderer.material.name.Substring (0,9) != "empty_box"){
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				bgt2_12_ltr_click.counter = 0;
				for (int i = 0; i<=7; i++){
					for (int s = 0; s <= ltr.Length - 1; s++) {
						// Only boxes whose collider is still on are returned. Boxes filled by a
						// hint have their collider off, so they keep their letter.
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					}
				}
				// The same collider rule decides which boxes are cleared back to the empty
				// material.
				for (int i=0; i<=4; i++){
					if(ltr[i].collider.enabled)
						ltr[i].renderer.material = empty_box;
				}
			}			
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel ("main");
		}
	}
	
	/// <summary>
	/// anim1 to anim6 run as a chain through Invoke, about 0.5 s apart. Each step destroys the
	/// previous coin and plays the next, and the last step adds the 5 coins to the display.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();
		Invoke("anim2", 0.5f);
	}				
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();	
		Invoke("anim3", 0.5f);
	}
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();	
		Invoke("anim4", 0.5f);
	}
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();	
		Invoke("anim5", 0.5f);
	}
	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6", 0.5f);
	}
	void anim6(){
		Destroy(coins[4]);
		num_coin += 5;
	}
	
	void OnApplicationPause(){		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		
		// The coin value saved on pause comes from the displayed text, not from num_coin.
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		
		db.CloseDB();
	}
	
	void OnApplicationQuit(){		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		
		db.CloseDB();
	}
	
	/// <summary>
	/// Ensures the next riddle has a score row for this player, and starts it with the current
	/// remaining time when none exists.
	/// </summary>
	void sunod(){
		rand();
		/*insert bgtong dto if wala pa*/
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList a = db.SingleSelectWhereTwo("level" + level + "_score", "*","profile_id", "=",profile_check.user_id.ToString(),"bugtong" + level + "_id", "=",bugtong_nxt.ToString());
		if(a.Count < 1){
			db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB();
		}
		else{
			db.CloseDB();
		}
	}
	/// <summary>
	/// Draws again, through recursion, while the pick equals this riddle or is already 'Deactive'
	/// for the player.
	/// </summary>
	void rand(){
		bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id)
			rand();
		else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList a = db.SingleSelectWhereThree("level" + level + "_score", "*","profile_id", "=",profile_check.user_id.ToString(),"score" + level + "_status", "=","'Deactive'", "bugtong" + level + "_id", "=",bugtong_nxt.ToString());
			db.CloseDB();
			if(a.Count > 0){
				rand();
			}
		}
	}
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
			
		ArrayList a = db.SingleSelectWhereTwo("level" + level + "_score", "*","profile_id", "=",profile_check.user_id.ToString(),"score" + level + "_status", "=","'Deactive'");
		db.CloseDB();
		
		// At 50 or more solved riddles it loads another scene, but sunod still runs in this same
		// call.
		if(a.Count >= 50){
			Application.LoadLevel("FindTheDiff");
		}
		sunod();
	}
}
