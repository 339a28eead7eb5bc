/*
 * Runs riddle 23 of level 2. Start reads the riddle text and answer word, the Active profile's
 * coins and this riddle's saved time from bugtong.db. Each frame, Update counts the timer down and
 * spells a word from the four answer slots. A correct word earns 5 coins, confetti and a chain of
 * coin animations. Four filled slots that spell a wrong word play the wrong sound and send the
 * unlocked letters back. Static fields let the hint, letter, skip and susunod scripts read and
 * change the coins, ids, timer and sound flag.
 */
using UnityEngine;
using System.Collections;
using System;
using Mono.Data.SqliteClient;


public class bgt2_23 : MonoBehaviour {

	public TextMesh txtBugtong1;
	private string bugtong1;
	private string word1;
	private string ans;
	
	public Material empty_box;
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public static string profile_id;
	public static int num_coin;
	/// <summary>
	/// Seconds left. The 300 is replaced by the stored score time in Start, and the skip script
	/// saves this value when leaving.
	/// </summary>
	public static float myTimer = 300;
	
	/// <summary>
	/// Cleared on a correct answer so the countdown freezes.
	/// </summary>
	private bool timer_start = true;
	
	public static int bugtong_id;
	
	/// <summary>
	/// Next riddle id, chosen by rand through chkBgtNum and loaded by the susunod button.
	/// </summary>
	public static int bugtong_nxt;
	public static int level;
	public GameObject correct_bg;
	/// <summary>
	/// True until the first frame with a correct word, so the database reward and the animation
	/// chain run once.
	/// </summary>
	private bool anim_start = true;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Lets the correct sound play once. Letter retrieval and the susunod button set it back to
	/// true.
	/// </summary>
	public static bool audio_wrong = true;
	
	
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// Eight choices, matching the l &lt;= 7 loop in Update.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];

	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 2;
		bugtong_id = 23;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
			}
		
		dbAccess db;
		db=GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		// The returned list is read by position: index 1 is the riddle text, with LINE marking
		// line breaks, and index 2 is the answer compared with the slots.
		ArrayList arry = db.SingleSelectWhere("level" + level + "_bugtong","*","bugtong" + level + "_id","=",bugtong_id.ToString());
		bugtong1 = arry[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		
		word1 = arry[2].ToString();
		
		// For the Active profile, index 3 is the coin count and index 0 the id, kept as a string
		// for the SQL below.
		arry = db.SingleSelectWhere("player_profile","*","profile_status","=", "'Active'");
    	num_coin	= int.Parse(arry[3].ToString());
		profile_id = arry[0].ToString();
		
		// Index 3 of this riddle's score row is the saved time, so a score row for this profile
		// and riddle must already exist.
		arry = db.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=", profile_id,"bugtong" + level + "_id","=",bugtong_id.ToString());
		
		myTimer = float.Parse (arry[3].ToString ());
		
		db.CloseDB();
	}

	void Update () {
		
		txtCoins.text = num_coin.ToString();
		
		// PlayClipAtPoint plays through a temporary object named One shot audio. Once none is
		// found, this scene's own AudioSource is set to half volume.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
			if(timer_start){
		if (myTimer > 0) {
			myTimer -= Time.deltaTime;
			txtSeconds.text = myTimer.ToString("F0");
		}
	
		// The queries after LoadLevel still run in this call: they store 300 as the time and set
		// remaining points from levelscore1.
		if (myTimer <= 0) {
			 Application.LoadLevel("timesup");
			dbAccess db;
		db=GetComponent<dbAccess>();
		 db.OpenDB("bugtong.db");
			
			db.BasicQuery("update level"+ level +"_score set score"+ level +"_time = (300) where (profile_id = " + profile_id + ") and (bugtong"+ level +"_id = " + bugtong_id+")");
			db.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
			
		 db.CloseDB();
		}
			}
		
		
		// Only the first character of each slot's material is used. Materials starting w, x, y and
		// z give wxyz, which must equal word1 exactly.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1);
		
		if(ans == word1){
			// t is Time.time * 0.005, which Lerp clamps at 1. The panel eases toward the target
			// and lands on it once Time.time reaches 200 seconds.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f, -5.258341e-01f), Time.time * 0.005f);
			timer_start = false;
			// Runs once per correct answer. It adds 5 to both total and remaining points, stores
			// the finishing time, marks the row Deactive, picks the next riddle, and starts the
			// coins one second later.
			if(anim_start){
				
				dbAccess db;
		db=GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
		db.BasicQuery("update level"+ level +"_score set score"+ level +"_time = "+myTimer.ToString("F0")+", score"+ level +"_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong"+ level +"_id = " + bugtong_id+")");
		
		db.CloseDB();
				   chkBgtNum();
				  Invoke ("anim1", 1.0f);
				
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			
			if(audio_wrong){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			
			anim_start = false;
		}
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box")
		{
			// Only reached with a wrong word, all four slots filled and audio_wrong true. Each
			// choice whose first letter matches a slot that still has its collider is shown again.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt2_23_ltr_click.counter = 0;
			for(int l = 0; l <= 7; l++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[l].renderer.material.name.Substring(0,1)) {
						ltr_choices[l].renderer.enabled = true;
						ltr_choices[l].collider.enabled = true;
					}
				}
				
			}
			
			// Only unlocked slots are cleared, so letters placed by a hint, whose collider is off,
			// stay.
			for(int i = 0; i <= 3; i++){
				if(ltr[i].collider.enabled == true){
					 ltr[i].renderer.material = empty_box;
				}
			}
			
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			 Application.LoadLevel("main");
		}
		
	}
	
		/// <summary>
		/// anim1 through anim6 form a chain. Each step plays a coin's animation, destroys the
		/// previous coin and schedules the next step 0.5 s later, so anim6 runs 2.5 s after anim1.
		/// </summary>
		void anim1(){
		coins[0].animation.Play ();
		Invoke ("anim2", 0.5f);
	}
	
	void anim2(){
		
		Destroy (coins[0]);
		coins[1].animation.Play ();
		Invoke ("anim3", 0.5f);
	}
	
	void anim3(){
		Destroy (coins[1]);
		coins[2].animation.Play ();
		Invoke ("anim4", 0.5f);
	}
	
	void anim4(){
		Destroy (coins[2]);
		coins[3].animation.Play ();
		Invoke ("anim5", 0.5f);
	}
	
	void anim5(){
		Destroy (coins[3]);
		coins[4].animation.Play ();
		Invoke ("anim6", 0.5f);
	}
	
	void anim6(){
		
		Destroy (coins[4]);
		
		// Only the in-memory count rises here; the database already got its 5 points when the
		// answer was first correct.
		num_coin += 5;
	}
	
		  /// <summary>
		  /// Saves the remaining time and the coins as shown in txtCoins, which Update sets from
		  /// num_coin every frame.
		  /// </summary>
		  void OnApplicationPause(){
		
		dbAccess db;
		db=GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+ level +"_score set score"+ level +"_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" +level+ "_id = " + bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id );
		
		db.CloseDB();
		
	}
	  
	  /// <summary>
	  /// Same two writes as on pause.
	  /// </summary>
	  void OnApplicationQuit(){
		
		dbAccess db;
		db=GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+ level +"_score set score"+ level +"_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" +level+ "_id = " + bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id );
		
		db.CloseDB();
		
	}

	/// <summary>
	/// After rand sets bugtong_nxt, an Active score row is added for it unless the player already
	/// has one, so a Start that reads that row, as this class's does, finds it.
	/// </summary>
	void sunod(){
		
		rand ();
		dbAccess db;
		db=GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");

		ArrayList arry2 = db.SingleSelectWhereTwo("level" + level + "_score", "*","profile_id","=", profile_check.user_id.ToString(), "bugtong" + level + "_id","=",bugtong_nxt.ToString());
		
			if(arry2.Count < 1){
				
				db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong"+ level +"_id,score"+ level +"_time,score"+ level +"_status)values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
		
				db.CloseDB();
				
			}else{
				db.CloseDB();
			}
	}

	/// <summary>
	/// Draws from 1 to bgtLast - 1 until the id differs from this riddle and has no Deactive row
	/// for the player, recursing on each rejection.
	/// </summary>
	void rand(){
		bugtong_nxt = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id){
			rand (); 
		}else{
			dbAccess db;
			db=GetComponent<dbAccess>();
			
			db.OpenDB("bugtong.db");
			
			ArrayList arry = db.SingleSelectWhereThree("level" + level + "_score", "*","profile_id", "=", profile_check.user_id.ToString() ,"score" + level + "_status","=","'Deactive'","bugtong" + level + "_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			
			if (arry.Count > 0){
				rand ();
			}
		}
		
	}
	
	/// <summary>
	/// Counts the player's Deactive rows at this level. At 50 or more it requests FindTheDiff, and
	/// in every case it still calls sunod.
	/// </summary>
	void chkBgtNum(){
		dbAccess db;
		db=GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		ArrayList arry = db.SingleSelectWhereTwo("level" + level + "_score", "*","profile_id","=", profile_check.user_id.ToString(),"score" + level + "_status","=","'Deactive'");
		db.CloseDB();
		
		if(arry.Count >= 50){
				 Application.LoadLevel ("FindTheDiff");
			}
		sunod();
	}
}
