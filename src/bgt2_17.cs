/*
 * Runs the scene for puzzle 17 of level 2. Start loads the prompt, the answer, the coins and the
 * saved countdown from bugtong.db. Update ticks the timer and compares the four slots with the
 * answer on every frame. The static fields are shared with this puzzle's hint and letter scripts.
 * A solve credits the profile once, picks a next id through chkBgtNum, sunod and rand, and chains
 * anim1 to anim6 over the five coins.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_17 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1, word1, ans;
	public TextMesh txtCoins, txtSeconds, txtSec;
	/// <summary>
	/// Answer slots, each read through the first character of its material name. A name starting
	/// with empty_box means the slot is empty.
	/// </summary>
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
	public GameObject correct_bg;
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// timer_start halts the countdown after a solve. anim_start limits the credit and the coin
	/// animation to the first solved frame.
	/// </summary>
	bool timer_start = true, anim_start = true;
	/// <summary>
	/// Eight placeable letter tiles. Those matching a player-filled slot are shown again on a wrong
	/// answer.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	public static string profile_id;
	public static float myTimer = 300.0F;
	
	public static int num_coin = 0;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	/// <summary>
	/// Allows the correct sound and the wrong-answer reset. It turns false after the correct sound,
	/// and the retrieve and next-button scripts set it true again.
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
		bugtong_id = 17;
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		// Index 1 is the prompt, with each LINE turned into a newline. Index 2 is the word the
		// slots must spell.
		ArrayList myList = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id","=",bugtong_id.ToString());
		bugtong1 = myList[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = myList[2].ToString();
		
		// Coins come from index 3 and the profile id from index 0 of the Active profile's result.
		myList = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(myList[3].ToString());
		profile_id = myList[0].ToString();
		
		// Continues from the time saved for this profile and puzzle, so the score row must exist
		// before the scene starts.
		myList = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		myTimer = float.Parse(myList[3].ToString());
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		// The scene audio is set to 0.5 whenever no temporary One shot audio object from
		// PlayClipAtPoint exists.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5F;
		}
		//timer
		if(timer_start==true){
			if(myTimer > 0){
	 			// Subtracts frame time. For example, 59.5 displays as 60 under F0.
	 			myTimer -=Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			if(myTimer <= 0){
				// The code after the scene change still runs. It resets the saved time to 300 and
				// sets remaining points from levelscore1.
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (300) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				
				db.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		// Concatenates the first character of each slot's material, so any empty slot contributes
		// e and the guess cannot match.
		ans = ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)+ltr[2].renderer.material.name.Substring(0,1)+ltr[3].renderer.material.name.Substring(0,1);
		if(ans==word1)
		{
			// Lerp factor is Time.time times 0.005: 0.1 at 20 seconds, and from 200 seconds on it
			// reaches the target in one frame.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.00000048325f,-0.0000006589573f,-0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// First solved frame only: credits 5 points in the database, marks the puzzle Deactive
			// with its rounded time, picks the next id and schedules anim1 after 1 second.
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
			bgt2_17_ltr_click.counter = 0;
			for(int x=0; x<=7; x++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					// Slots with a disabled collider came from a hint, so neither their tile nor
					// their letter is restored.
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
						ltr_choices[x].renderer.enabled = true;
						ltr_choices[x].collider.enabled = true;
					}
				}
			}
			for(int x=0; x<=3; x++){
				if(ltr[x].collider.enabled==true){
					// Emptied slots make the all-filled test fail on the next frame, so the reset
					// happens once per wrong attempt.
					ltr[x].renderer.material = empty_box;
				}
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}
	/// <summary>
	/// The coin chain runs at 0.5-second steps, each destroying the previous coin. num_coin gets
	/// its 5 only at anim6, 3.5 seconds after the solve.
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
	/// Writes the rounded timer and the displayed coin text, which mirrors num_coin, back to the
	/// database.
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
	/// After rand chooses bugtong_nxt, creates an Active score row for it with the current rounded
	/// timer unless the user already has one.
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
	/// The int Range excludes bgtLast, so draws run from 1 to bgtLast minus 1. It draws again on
	/// the current id or on an id this user has marked Deactive.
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
	/// Loads FindTheDiff once the user has 50 or more Deactive rows in this level, and still calls
	/// sunod afterwards.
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
