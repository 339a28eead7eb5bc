/*
 * Runs one riddle screen. Start loads the riddle text, its answer word, the active profile's coins
 * and the saved countdown from bugtong.db. Update then counts the time down and builds the
 * player's guess from the first letters of the eight slot materials, comparing it with the answer.
 * A correct guess stops the timer, awards points once, marks the riddle solved, picks the next
 * unsolved riddle through chkBgtNum, sunod and rand, and runs a chained coin animation. A wrong
 * full guess plays a sound and sends the player's letters back to the choice tiles. The static
 * fields are shared with the hint, letter, skip and next-button scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt3_3 : MonoBehaviour {
		public TextMesh txtBugtong1;
		public Material empty_box;
		private string bugtong1,word1,ans;
		public TextMesh txtCoins;
		public TextMesh txtSeconds;
		public TextMesh txtSec;
		public GameObject correct_bg;
		public static string profile_id;	
		public static int num_coin;
		public static int bugtong_id;
		public static int bugtong_nxt;
		public static int level;
		public AudioClip narrator;
		public AudioClip wrong;
		public AudioClip correct;
		private bool timer_start = true;
		private bool anim_start = true;
		/// <summary>
		/// Seconds left, shown rounded with F0. Start overwrites it with the value stored for this
		/// profile and riddle.
		/// </summary>
		public static float myTimer = 250f;
		/// <summary>
		/// Lets the correct clip play only once. Update clears it after that clip, and
		/// bgt3_3_ltr_retrieve and bgt3_3_susunod set it again.
		/// </summary>
		public static bool audio_wrong = true;
		/// <summary>
		/// The eight answer slots, read left to right to form the guess.
		/// </summary>
		public GameObject[] ltr=new GameObject[8];
		public GameObject[] coins=new GameObject[5];
		public ParticleSystem[] conf=new ParticleSystem[3];
		/// <summary>
		/// The letter tiles the player picks from. They are matched to slots by the first character
		/// of their material names.
		/// </summary>
		public GameObject[] ltr_choices=new GameObject[8];
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution (480,800,true);
		level=3;
		bugtong_id=3;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		// In this riddle's row, index 1 is the riddle text, with each LINE marker turned into a
		// line break. Index 2 is the answer word that the guess is compared against.
		ArrayList bgt1 = db.SingleSelectWhere ("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		bugtong1=bgt1[1].ToString();
		txtBugtong1.text=bugtong1.Replace("LINE","\n");
		word1=bgt1[2].ToString();
		
		ArrayList nay = db.SingleSelectWhere ("player_profile","*","profile_status","=",("'Active'"));
		// Index 3 of the active profile row is the coin count and index 0 is its id. int.Parse
		// throws if the stored coins are not a whole number.
		num_coin=int.Parse(nay[3].ToString());
		profile_id=nay[0].ToString();
		ArrayList nid = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Resumes the countdown from the time stored in this profile's score row for the riddle.
		// OnApplicationPause and OnApplicationQuit write that value back.
		myTimer=float.Parse(nid[3].ToString());
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text=num_coin.ToString();
		// PlayClipAtPoint creates a temporary object named One shot audio. While no such object
		// exists, the scene's own AudioSource is set to half volume.
		if(!GameObject.Find("One shot audio")){
			audio.volume=0.5f;
		}
		
		//TIMER
		if(timer_start) {
			// Counting stops at zero. For example, 12.6 seconds left shows as 13.
			if (myTimer > 0f) {
				myTimer = myTimer - Time.deltaTime;
        		txtSeconds.text = myTimer.ToString("F0");
			}
			// When time runs out, the scene switches to timesup and the score row's time is
			// written back as 250.
			if (myTimer <= 0.0f) {
					Application.LoadLevel("timesup");
					
					dbAccess una = GetComponent<dbAccess> ();
					una.OpenDB ("bugtong.db");				
					una.BasicQuery("update level"+level+"_score set score"+level+"_time = (250) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
					una.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = "+profile_id+"");
					una.CloseDB();			
				}
		}
		//TIMER END
		
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1) + ltr[6].renderer.material.name.Substring(0,1) + ltr[7].renderer.material.name.Substring(0,1);
		//checker
		if (ans == word1) {
			// The Lerp factor Time.time*0.005 grows with total play time and reaches 1 at 200
			// seconds. From then on the background moves straight to the target position.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3 (-0.00000048325f, -0.0000006589573f, -0.5258341f), Time.time * .005f);
			timer_start = false;
			
			// anim_start is cleared at the end of this branch on the first correct frame. So the
			// points, the solved status, the next-riddle pick and the coin animation happen once,
			// even though the branch keeps running every frame.
			if(anim_start){
				//ADD POINTS
				dbAccess cards = GetComponent<dbAccess> ();
				cards.OpenDB ("bugtong.db");
				cards.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				// Saves the rounded remaining time and marks this riddle Deactive. This must come
				// before chkBgtNum so that both its count and rand treat this riddle as solved.
				cards.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				cards.CloseDB();
				chkBgtNum();
				
				// Starts the anim1 to anim6 chain, one coin every 0.5 seconds. num_coin gains its
				// 5 about 3.5 seconds after the answer, matching the 5 already added in the
				// database.
				Invoke("anim1", 1.0f);
			}
				conf[0].enableEmission=true;
				conf[1].enableEmission=true;
				conf[2].enableEmission=true;
			
			if(audio_wrong){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);
				audio_wrong=false;
			}
			anim_start=false;
		}
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box" && ltr[6].renderer.material.name.Substring(0,9) != "empty_box" && ltr[7].renderer.material.name.Substring(0,9) != "empty_box"){
				AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
				bgt3_3_ltr_click.counter=0;

				// A slot whose collider is still enabled was filled by the player; hint slots have
				// theirs disabled and are kept. Every choice tile whose first letter matches such
				// a slot is shown again. For example, with two a tiles and one a in a player slot,
				// both tiles are enabled.
				for(int j=0;j<=7;j++){
					for(int s = 0; s <= ltr.Length - 1; s++) {
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[j].renderer.material.name.Substring(0,1)) {
							ltr_choices[j].renderer.enabled=true;
							ltr_choices[j].collider.enabled=true;
						}
					}
				}
			
				// The slots are cleared only after the tiles are restored, because the loop above
				// reads the slot letters.
				for(int j=0;j<=7;j++){
					if(ltr[j].collider.enabled==true){
						ltr[j].renderer.material=empty_box;
					}
				}
			}
	// checker end
	// exit button
		if(Input.GetKeyDown (KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	// exit button end

			
	}
	/// <summary>
	/// Each step destroys the previous coin, plays the next one and schedules the following step
	/// half a second later.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();
		Invoke("anim2",0.5f);		
	}
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",0.5f);		
	}
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",0.5f);		
	}
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",0.5f);		
	}
	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",0.5f);		
	}
	void anim6(){
		Destroy(coins[4]);
		// The displayed coins catch up with the +5 written to the database when the riddle was
		// solved.
		num_coin=num_coin+5;
	}
	/// <summary>
	/// Saves the remaining time as text and the coins as shown in txtCoins, which Update fills from
	/// num_coin.
	/// </summary>
	void OnApplicationPause(){
		dbAccess updateMusic = GetComponent<dbAccess> ();
		updateMusic.OpenDB ("bugtong.db");
		updateMusic.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		updateMusic.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
		updateMusic.CloseDB();
	}
	void OnApplicationQuit() {
		dbAccess updateMusic = GetComponent<dbAccess> ();
		updateMusic.OpenDB ("bugtong.db");
		updateMusic.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		updateMusic.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
		updateMusic.CloseDB();
	}
	
	/// <summary>
	/// Reserves the next riddle. After rand sets bugtong_nxt, it inserts an Active score row
	/// holding the current remaining time, unless the player already has a row for that riddle.
	/// </summary>
	void sunod(){
		rand();
		
		dbAccess bgt = GetComponent<dbAccess> ();
		bgt.OpenDB ("bugtong.db");
		ArrayList total = bgt.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		
		if(total.Count<1){
		bgt.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
		bgt.CloseDB();
		}
		else{
			bgt.CloseDB();
		}
	}
	
	void rand(){
		// Random.Range with int arguments excludes the upper bound, so ids run from 1 to bgtLast
		// minus 1.
		bugtong_nxt=Random.Range(1,btnMaglaro_click.bgtLast);
		// Draws again, recursively, when the id is this riddle or already has a Deactive row for
		// the player. Each new draw opens and closes the database.
		if(bugtong_nxt==bugtong_id){
			rand();
		}
		else{
		dbAccess bgt = GetComponent<dbAccess> ();
		bgt.OpenDB ("bugtong.db");
		ArrayList total = bgt.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
		bgt.CloseDB();
		
		if(total.Count>0){
			rand();		
		}
		
		}
	}
	
	/// <summary>
	/// Counts the player's Deactive score rows at this level. At 50 or more it loads ClickTimes,
	/// and sunod still runs afterward.
	/// </summary>
	void chkBgtNum(){
		dbAccess kopyahan = GetComponent<dbAccess> ();
		kopyahan.OpenDB ("bugtong.db");
		ArrayList copy = kopyahan.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		kopyahan.CloseDB();
		if(copy.Count>=50){
			Application.LoadLevel("ClickTimes");
		}
		sunod();
	}
}
