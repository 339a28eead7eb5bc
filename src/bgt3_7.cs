/*
 * Runs the level 3 riddle 7 screen. Start reads the riddle text, its answer word, the active
 * profile's coins and this riddle's saved timer from the database. Each frame, Update counts the
 * timer down and builds the answer from the first letter of each slot's material. A match awards 5
 * points, marks the riddle 'Deactive', picks the next riddle and plays a coin animation. A full
 * but wrong answer returns the unlocked letters to the choice tiles. Pause and quit save the timer
 * and coin count.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt3_7 : MonoBehaviour {
	public TextMesh txtBugtong1;
	static public string profile_id;
	public TextMesh txtCoins;
	public Material empty_box;
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	/// <summary>
	/// Seconds left; Start replaces it with the value saved in the score row.
	/// </summary>
	public static float myTimer = 250;
	/// <summary>
	/// Guards the correct sound and the wrong-answer reset; the letter retrieve and next scripts
	/// set it back to true.
	/// </summary>
	public static  bool audio_wrong = true;
	private bool timer_start = true;
	/// <summary>
	/// Keeps the point award and the coin animation to one run per solve.
	/// </summary>
	private bool anim_start = true;

	static public int num_coin;
	static public int bugtong_id;
	static public int bugtong_nxt;
	static public int level;

	private string bugtong1;
	private string word1;
	private string ans;

	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution(480,800,true);
		level = 3; bugtong_id = 7;

		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint (narrator,Camera.main.transform.position);}
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList dbList = db.SingleSelectWhere("level"+3+"_bugtong", "*","bugtong"+ 3 +"_id","=",bugtong_id.ToString());
		// Column 1 of the riddle row holds the text, with "LINE" marking line breaks; column 2
		// holds the answer word.
		bugtong1 = dbList[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");

		word1 = dbList[2].ToString();
		dbList = db.SingleSelectWhere ("player_profile", "*", "profile_status","=","'Active'");
		// Column 3 of the active profile row holds the coin count and column 0 holds the profile
		// id.
		num_coin = int.Parse(dbList[3].ToString());

		profile_id = dbList [0].ToString();

		dbList = db.SingleSelectWhereTwo ("level"+3+"_score", "*","profile_id","=", profile_id, "bugtong"+3+"_id","=",bugtong_id.ToString());
		myTimer = float.Parse (dbList [3].ToString ());

		db.CloseDB();
	 
	}
	
	// Update is called once per frame
	void Update () {
		
		txtCoins.text = num_coin.ToString ();


		//------------------------- TIMER -------------------------//
		if (!GameObject.Find ("One shot audio")) {
			// PlayClipAtPoint spawns an object named "One shot audio", so the background volume is
			// set to 0.5 whenever no such clip is playing.
			audio.volume = 0.5f;

		}

		if(timer_start){
			if(myTimer>0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString ("F0");
			}

			if(myTimer<=0){
				// The calls below still run after LoadLevel returns. They store 250 as the time
				// and set the remaining points from the levelscore2 column.
				Application.LoadLevel ("timesup");

				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB ("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (250) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = "+profile_id);
				db.CloseDB();
			}

		}

		
		// Each slot contributes the first character of its material name. An empty slot adds 'e'
		// from "empty_box".
		ans = ltr [0].renderer.material.name.Substring (0,1) + ltr [1].renderer.material.name.Substring (0,1) + ltr [2].renderer.material.name.Substring (0,1) + ltr [3].renderer.material.name.Substring (0,1) + ltr [4].renderer.material.name.Substring (0,1);

		if(ans == word1){
			//------------------------- CONGRATULATIONS -------------------------//
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position , new Vector3(-4.83250E-7f,-6.5895726E-7f,-0.5258341f),Time.time*0.005f);
			timer_start = false;

			if(anim_start){
				dbAccess db = GetComponent<dbAccess> ();
				db.OpenDB ("bugtong.db");
				// The 5 points added here match the 5 coins that anim6 adds to the on-screen
				// count.
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db.BasicQuery ("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString ("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.CloseDB ();

				// chkBgtNum also picks and registers the next riddle through sunod and rand.
				chkBgtNum ();
				// The coin chain starts one second after the solve and then steps every 0.5
				// seconds, finishing 3.5 seconds in.
				Invoke ("anim1", 1f);
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			if(audio_wrong){
				audio.Stop();
				AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
				audio_wrong = false;
			}

			anim_start = false;
		}else{
			//------------------------- Wrong answer -------------------------//
			if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9)!= "empty_box" && ltr[1].renderer.material.name.Substring(0,9)!= "empty_box" && ltr[2].renderer.material.name.Substring(0,9)!= "empty_box"  && ltr[3].renderer.material.name.Substring(0,9)!= "empty_box" && ltr[4].renderer.material.name.Substring(0,9)!= "empty_box" ){
				AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);
				// The checks apply only when all five slots are filled.
				bgt3_7_ltr_click.counter = 0;
				for(int x=0; x<=7; x++){
					for(int s = 0; s <= ltr.Length - 1; s++) {
						// Only slots with an enabled collider are returned, so letters placed by
						// the hint button stay. A choice tile reappears when its material's first
						// letter matches such a slot's letter.
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
							ltr_choices[x].renderer.enabled = true;
							ltr_choices[x].collider.enabled = true;
						}
					}
				}
				for(int x=0; x<=4; x++){
					if (ltr [x].collider.enabled == true) {
						// Once emptied, the slots no longer pass the all-filled check, so the
						// reset does not repeat until the answer is full again.
						ltr [x].renderer.material = empty_box;
					}
				}
				
			}
			
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}


	/// <summary>
	/// anim1 to anim5 each destroy the previous coin, play the next coin's animation and schedule
	/// the following step.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();
		Invoke ("anim2", 0.5f);
	}
	void anim2(){
		Destroy( coins[0]);
		coins[1].animation.Play();
		Invoke ("anim3", 0.5f);
	}
	void anim3(){
		Destroy( coins[1]);
		coins[2].animation.Play();
		Invoke ("anim4", 0.5f);
	}
	void anim4(){
		Destroy( coins[2]);
		coins[3].animation.Play();
		Invoke ("anim5", 0.5f);
	}
	void anim5(){
		Destroy( coins[3]);
		coins[4].animation.Play();
		Invoke ("anim6", 0.5f);
	}
	void anim6(){
		Destroy( coins[4]);

		// This is the final step, run after the last coin is removed.
		num_coin = num_coin + 5;
	}
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString ("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		// txtCoins.text mirrors num_coin, because Update copies it every frame.
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
		
		db.CloseDB ();
	}
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString ("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
		db.CloseDB ();
	}
	/// <summary>
	/// Gives the next riddle an 'Active' score row seeded with the current timer, unless the
	/// profile already has a row for it.
	/// </summary>
	void sunod(){
		
		rand ();

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList dbList2 = db.SingleSelectWhereTwo ("level"+level+"_score", "*","profile_id","=", profile_check.user_id.ToString(), "bugtong"+level+"_id","=",bugtong_nxt.ToString());
		
		if(dbList2.Count < 1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+ level+"_id,score"+level+"_time,score"+level+"_status)" + "values("+profile_check.user_id+", "+ bugtong_nxt +", '"+ myTimer.ToString("F0") +"', 'Active')");
			db.CloseDB();
		}else{
			db.CloseDB();
		}
	}
	
	/// <summary>
	/// Picks the next riddle id by drawing again until it is neither the current riddle nor one
	/// already marked 'Deactive'.
	/// </summary>
	void rand(){
		// With integer bounds, Random.Range excludes the upper one, so ids run from 1 to bgtLast -
		// 1.
		bugtong_nxt = Random.Range (1,btnMaglaro_click.bgtLast);
		
		if (bugtong_nxt == bugtong_id){
			rand();
		}else{
			dbAccess db2 = GetComponent<dbAccess>();
			db2.OpenDB ("bugtong.db");
			ArrayList dbList4 = db2.SingleSelectWhereThree ("level"+level+"_score", "*","profile_id","=", profile_check.user_id.ToString(), "score"+level+"_status","=","'Deactive'", "bugtong"+level + "_id","=",bugtong_nxt.ToString());
			db2.CloseDB();
			
			if(dbList4.Count>0){
				rand ();
			}
		}
	}

	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList dbList = db.SingleSelectWhereTwo ("level"+level+"_score", "*","profile_id","=", profile_check.user_id.ToString(), "score"+level +"_status","=","'Deactive'");
		
		db.CloseDB();
		
		// After 50 'Deactive' riddles another scene is loaded, yet sunod below still runs.
		if (dbList.Count >= 50) {
			Application.LoadLevel ("ClickTimes");
		}
		sunod ();
	}
}
