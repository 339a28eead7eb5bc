/*
 * Runs one word-puzzle scene. Start reads the prompt text, the answer word, the active profile's
 * coins and the saved countdown from bugtong.db. Update counts the timer down, checks the four
 * answer slots every frame and handles a right or wrong fill. The static fields are the state that
 * the hint, skip, next and letter scripts read and write. On a correct answer the database is
 * credited once, chkBgtNum, sunod and rand choose the next puzzle id, and anim1 to anim6 play the
 * five coin animations in turn.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_16 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1, word1, ans;
	public TextMesh txtCoins, txtSeconds, txtSec;
	/// <summary>
	/// Four answer slots. Each slot's letter is the first character of its material name, and a
	/// slot counts as empty while that name starts with empty_box.
	/// </summary>
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public GameObject correct_bg;
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// timer_start stops the countdown once the puzzle is solved. anim_start makes the database
	/// credit and the coin animation run only on the first solved frame.
	/// </summary>
	bool timer_start = true, anim_start = true;
	/// <summary>
	/// Eight letter tiles. A wrong answer shows again each tile whose material's first character
	/// matches a slot the player filled.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	public static string profile_id;
	public static float myTimer = 300.0F;
	
	public static int num_coin = 0;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	/// <summary>
	/// Gates both the correct sound and the wrong-answer reset. It is set false after the correct
	/// sound and set back to true by the retrieve and next-button scripts.
	/// </summary>
	public static bool audio_wrong = true;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 2;
		bugtong_id = 16;
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		// Index 1 of the returned list is the prompt, shown with each LINE marker turned into a
		// newline. Index 2 is the answer that Update compares with the slots.
		ArrayList myList = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id","=",bugtong_id.ToString());
		bugtong1 = myList[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = myList[2].ToString();
		
		// Reads the coins from index 3 and the profile id from index 0 of the Active profile's
		// result.
		myList = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(myList[3].ToString());
		profile_id = myList[0].ToString();
		
		// Resumes the countdown from the time saved for this profile and puzzle, so a score row
		// for this id must already exist; sunod and the skip script insert such rows.
		myList = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		myTimer = float.Parse(myList[3].ToString());
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		// PlayClipAtPoint creates a temporary object named One shot audio, and the scene's own
		// audio is set to 0.5 whenever none exists.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5F;
		}
		//timer
		if(timer_start==true){
			if(myTimer > 0){
	 			// Counts down in real seconds. F0 rounds only for display, so 123.6 shows as 124.
	 			myTimer -=Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			if(myTimer <= 0){
				// The scene change does not end this method, so both writes below still run: the
				// saved time becomes 300 and remaining points are copied from levelscore1.
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (300) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				
				db.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		// Builds a four-character guess from each slot's first material character. An empty slot
		// adds the e of empty_box, so the guess can only match once all slots are filled.
		ans = ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)+ltr[2].renderer.material.name.Substring(0,1)+ltr[3].renderer.material.name.Substring(0,1);
		if(ans==word1)
		{
			// The Lerp factor grows with Time.time: at 10 seconds it is 0.05, so the background
			// moves 5% of the remaining gap per frame, and from 200 seconds on it lands on the
			// target at once.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.00000048325f,-0.0000006589573f,-0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// Runs once. It adds 5 to total and remaining points, saves the rounded time with
			// status Deactive, picks the next puzzle and starts the coin chain one second later.
			if(anim_start==true){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				chkBgtNum();
				Invoke("anim1",1.0F);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			if(audio_wrong == true){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if(audio_wrong == true && ltr[0].renderer.material.name.Substring(0,9)!="empty_box" && ltr[1].renderer.material.name.Substring(0,9)!="empty_box" && ltr[2].renderer.material.name.Substring(0,9)!="empty_box" && ltr[3].renderer.material.name.Substring(0,9)!="empty_box"){
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt2_16_ltr_click.counter = 0;
			for(int x=0; x<=7; x++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					// Only slots with an enabled collider were filled by tapping. Hint-filled
					// slots have their collider disabled and keep their letter.
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
						ltr_choices[x].renderer.enabled = true;
						ltr_choices[x].collider.enabled = true;
					}
				}
			}
			for(int x=0; x<=3; x++){
				if(ltr[x].collider.enabled==true){
					// Emptying the player's slots makes the all-filled test false on the next
					// frame, so this branch runs once per wrong fill.
					ltr[x].renderer.material = empty_box;
				}
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}
	/// <summary>
	/// Each step plays one coin's animation and, 0.5 seconds later, destroys that coin and starts
	/// the next. num_coin gains 5 only in anim6, 3.5 seconds after the solve, although the database
	/// was credited at solve time.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();
		Invoke("anim2",0.5F);
	}
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",0.5F);
	}
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",0.5F);
	}
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",0.5F);
	}
	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",0.5F);
	}
	void anim6(){
		Destroy(coins[4]);
		num_coin = num_coin+5;
	}
	/// <summary>
	/// Saves the rounded timer and the displayed coin text, which Update copies from num_coin every
	/// frame.
	/// </summary>
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	/// <summary>
	/// Picks the next id through rand, then inserts an Active score row for it holding the current
	/// rounded timer, but only if the user has no row for that id yet.
	/// </summary>
	void sunod(){
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList myList = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(myList.Count<1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		}
		else{
			db.CloseDB();
		}
	}
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so ids run from 1 to bgtLast minus 1. It
	/// draws again when it hits the current id or one this user has marked Deactive.
	/// </summary>
	void rand(){
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id){
			rand();
		}
		else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList myList = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if(myList.Count > 0){
				rand();
			}
		}
	}
	
	/// <summary>
	/// Counts this user's Deactive rows for the level. At 50 or more it loads FindTheDiff, and
	/// sunod still runs afterwards.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList myList = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		if(myList.Count>=50){
			Application.LoadLevel("FindTheDiff");
		}
		sunod();
	}
}
