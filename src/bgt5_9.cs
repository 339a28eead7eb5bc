/*
 * Runs one riddle screen. Start loads the riddle text and answer, the active profile's coins and
 * the saved remaining time through dbAccess, and Update counts the timer down and checks the six
 * answer slots every frame. A correct answer awards points once, picks and stores the next riddle
 * through chkBgtNum, sunod and rand, and starts the coin chain anim1 to anim6. A full wrong answer
 * empties the slots that are not locked. Static fields such as num_coin, level, bugtong_id,
 * bugtong_nxt and audio_wrong are shared with the companion button scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt5_9 : MonoBehaviour {

	public TextMesh txtBugtong1, txtCoins, txtSeconds, txtSec;
	public GameObject correct_bg;
	public static string profile_id;

	/// <summary>
	/// Default only: Start replaces it with the time saved in this riddle's score row, and the
	/// pause, quit and skip code write it back.
	/// </summary>
	public static float myTimer = 150;
	private bool timer_start = true;

	private bool anim_start = true;
	
	//char store
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public GameObject[] ltr_choices = new GameObject[8];
	
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	public static int num_coin;

	string bugtong1, word1, ans;
	
	public Material empty_box;

	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	/// <summary>
	/// Gates the right and wrong sounds. It is cleared after the correct sound plays and set true
	/// again when a slot is emptied or the next riddle opens.
	/// </summary>
	public static bool audio_wrong = true;

	public AudioClip narrator, wrong, correct;
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);				
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;		
		
		level = 5;
		bugtong_id = 9;
		
		if(profile_check.narr_audio)
		{
			AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
		}

		dbAccess db = GetComponent<dbAccess>();

		db.OpenDB("bugtong.db");
		
		// Columns are read by position: index 1 is the riddle text, whose "LINE" markers become
		// line breaks, and index 2 is the answer word.
		ArrayList qry = db.SingleSelectWhere ("level"+level+"_bugtong", "*", "bugtong"+level+"_id" , "=", bugtong_id.ToString());
		
		bugtong1 = qry[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		
		word1 = qry[2].ToString ();
		
		qry = db.SingleSelectWhere ("player_profile", "*", "profile_status" , "=", "\'Active\'");

		num_coin = int.Parse( qry[3].ToString() );

		profile_id = qry[0].ToString ();
		qry = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id" , "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());

		// Index 3 is read without a count check, so the score row for this profile and riddle must
		// already exist.
		myTimer = float.Parse(qry[3].ToString ());
		
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		
		txtCoins.text = num_coin.ToString();

		// PlayClipAtPoint creates a temporary object named "One shot audio", so the background
		// volume returns to half only when no one-shot clip is playing.
		if(!GameObject.Find("One shot audio"))
		{
			audio.volume = 0.5f;	
		}

		if(timer_start){
			//timer
		if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			if(myTimer <= 0 ){
				Application.LoadLevel("timesup");
				// The scene change does not end this method, so the stored time is still reset to
				// 150 here.
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");		
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		
		
		//check word accuracy
		
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1);

		// Each slot's material name starts with its letter, so ans is made of six first
		// characters, and an empty slot adds the "e" of "empty_box".
		if(ans == word1){
			
			// The blend factor grows with total play time (0.5 at 100 seconds, capped at 1 from
			// 200 seconds), so the panel glides toward its on-screen spot.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-0.0000004832500f,-0.0000006589573f,-0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// anim_start is cleared at the end of this block. So the 5-point award, the saved time
			// with 'Deactive' status, the choice of next riddle and the coin animation happen only
			// on the first matching frame.
			if(anim_start){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");		
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+ myTimer.ToString("F0") +", score"+level+"_status = \'Deactive\' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				chkBgtNum();
				// With four more 0.5-second steps after this, num_coin gains its 5 about 3.5
				// seconds after solving.
				Invoke("anim1", 1f);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			if(audio_wrong)
			{
				audio.Stop ();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box"){
			// Reached only when all six slots hold letters that don't spell word1.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt5_9_ltr_click.counter = 0;
			// A choice tile reappears if its letter sits in a slot whose collider is still on.
			// Hinted slots have their collider off, so their letters stay.
			for(int i = 0; i <= 7; i ++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			// Only unlocked slots go back to empty_box, so the next frame no longer sees a full
			// board.
			for(int p = 0; p <= 5; p++){
				if(ltr[p].collider.enabled){
					ltr[p].renderer.material = empty_box;
					}
			}
		
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
		
	}
	
	/// <summary>
	/// Each step plays one coin's animation, destroys the previous coin and schedules the next step
	/// half a second later.
	/// </summary>
	private void anim1(){
		coins[0].animation.Play ();
		Invoke("anim2", 0.5f);
	}
	
	private void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play ();
		Invoke("anim3", 0.5f);
	}
	
	private void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play ();
		Invoke("anim4", 0.5f);
	}
	
	private void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play ();
		Invoke("anim5", 0.5f);
	}
	
	private void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play ();
		Invoke("anim6", 0.5f);
	}
	
	private void anim6(){
		Destroy(coins[4]);
		num_coin += 5;
	}

	
	/// <summary>
	/// Saves the remaining time and the coin count shown in txtCoins, so Start resumes the timer
	/// from this value.
	/// </summary>
	private void OnApplicationPause ()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = \'" + myTimer.ToString("F0") +"\' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	private void OnApplicationQuit ()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = \'" + myTimer.ToString("F0") +"\' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	/// <summary>
	/// Runs after rand has set bugtong_nxt. It adds an 'Active' score row for that riddle with the
	/// current timer, unless the profile already has one.
	/// </summary>
	private void sunod(){
		
		rand();
				
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
				
		ArrayList qry = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id" , "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		
		if(qry.Count < 1)
		{
			db.BasicQuery ("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", \'"+myTimer.ToString("F0")+"\', 'Active')");
			
			db.CloseDB();
			
		}
		
		else
		{	
			db.CloseDB();
		}
		
	}
	
	/// <summary>
	/// Calls itself until the id differs from the current riddle and has no 'Deactive' row. The int
	/// Random.Range excludes its upper bound, so ids run from 1 to bgtLast minus 1.
	/// </summary>
	private void rand(){
		
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id)
		{
			rand ();
		}
		else
		{
			dbAccess db = GetComponent<dbAccess>();		
			
			db.OpenDB("bugtong.db");
					
			ArrayList qry = db.SingleSelectWhereThree ("level"+level+"_score", "*", "profile_id" , "=", profile_check.user_id.ToString(),"score"+level+"_status", "=", "\'Deactive\'", "bugtong"+level+"_id" , "=", bugtong_nxt.ToString());
			
			db.CloseDB();
			
			if(qry.Count > 0)
			{
				rand();
			}
		}
		
	}
	
	
	/// <summary>
	/// Fifty or more solved riddles in this level load "Finish"; sunod still runs afterward.
	/// </summary>
	private void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
				
		ArrayList qry = db.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id" , "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "\'Deactive\'");
		
		db.CloseDB();
		
		if(qry.Count >= 50)
		{
			Application.LoadLevel("Finish");
		}
		sunod();
	}

}
