/*
 * Runs one riddle scene with five answer slots. Start loads the riddle, its answer, the active
 * profile's coins and the saved remaining time from bugtong.db. Each frame, Update counts down,
 * reads the answer from the slots' materials, and either rewards a correct word or clears a full
 * wrong one. On success, chkBgtNum, sunod and rand register the next riddle, and anim1 to anim6
 * play the coin animation. The static fields are shared with the hint, skip, next and letter
 * scripts.
 */
using UnityEngine;
using Mono.Data.SqliteClient;
using System;

public class bgt3_12 : MonoBehaviour {

	public TextMesh txtBugtong1;
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];

	public Material empty_box;
	public GameObject[] ltr_choices = new GameObject[8];
	string bugtong1,word1, ans;
	/// <summary>
	/// timer_start halts the countdown once the word is solved; anim_start limits the reward and
	/// the database writes to a single frame.
	/// </summary>
	bool timer_start = true, anim_start = true;

	public static float myTimer = 250;
	public TextMesh txtCoins;
	public TextMesh txtSeconds, txtSec;
	public GameObject correct_bg;

	public static string profile_id;
	public static int num_coin, bugtong_id,bugtong_nxt, level;

	public AudioClip narrator, wrong, correct;
	/// <summary>
	/// Gate for answer sounds: it is cleared after the correct sound and set again by the retrieve
	/// and next scripts.
	/// </summary>
	public static bool audio_wrong = true;

	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);

		level = 3;
		bugtong_id = 12;

		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// data[1] is the riddle text, in which each "LINE" marker becomes a line break; data[2] is
		// the answer word.
		var data = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		bugtong1 = data[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = data[2].ToString();

		// Reads the first profile with status 'Active': data[0] is its id and data[3] its coins.
		data = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(data[3].ToString());
		profile_id = data[0].ToString();

		data = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Resumes from the time stored in this riddle's score row, which sunod or skip write when
		// they pick a riddle.
		myTimer = float.Parse(data[3].ToString());
		
		db.CloseDB();


	}

	// Update is called once per frame
	void Update () {

		txtCoins.text = num_coin.ToString();

		// Each PlayClipAtPoint clip lives in an object named "One shot audio"; once none are left,
		// the scene's own source returns to half volume.
		if(GameObject.Find("One shot audio") == null){
			audio.volume = 0.5f;
		}

		if(timer_start){
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// On time-out, the saved time is reset to the full 250 and "timesup" loads.
			if(myTimer <= 0)
			{
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (250) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");

				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = "+profile_id);

				db.CloseDB();
			}
		}

		// Takes the first letter of each slot's material name; an empty slot gives "e" from
		// "empty_box", so s, a, g, i and one empty slot read "sagie".
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1);

		if(ans == word1){
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), Time.time*0.005f);
			
			timer_start = false;


			if(anim_start){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				// Adds 5 to both point totals and marks this riddle 'Deactive', which rand and
				// skip then treat as solved.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), "+"profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", "+"score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				
				db.CloseDB();

				chkBgtNum();
				Invoke("anim1",1);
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
		}else if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box"
				 && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" 
				 && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" 
				 && ltr[3].renderer.material.name.Substring(0,9) != "empty_box"
				 && ltr[4].renderer.material.name.Substring(0,9) != "empty_box"){
			
			// Runs when every slot holds a letter but the word is wrong; the slots are cleared
			// below, so this does not repeat on the next frame.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			
			bgt3_12_ltr_click.counter = 0;

			// Shows again each choice whose letter sits in a still-clickable slot; hint slots have
			// their collider off, so their letters stay in place.
			for (int i=0;i<=ltr_choices.Length-1;i++){
				for (int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			
			for (int i=0;i<=ltr.Length-1;i++){
				if(ltr[i].collider.enabled == true){
					ltr[i].renderer.material = empty_box;
				}
			}
		}	
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}

	/// <summary>
	/// Each step destroys the previous coin, plays the next one and schedules the following step
	/// half a second later, so anim6 runs 3.5 s after the solve.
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
		// Brings the display up to the 5 points already saved; for example, 12 becomes 17 after
		// the last coin.
		num_coin += 5;
	}

	/// <summary>
	/// On pause, and likewise on quit below, stores the remaining time and the coin count shown on
	/// screen, which Start reads back.
	/// </summary>
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+(txtCoins.text)+" where profile_id = "+profile_id);
		db.CloseDB();
	}

	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+(txtCoins.text)+" where profile_id = "+profile_id);
		db.CloseDB();
	}


	/// <summary>
	/// Chooses the next riddle through rand and adds an 'Active' score row for it with the current
	/// time, unless one already exists.
	/// </summary>
	void sunod(){
		rand();

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		var data = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());

		if(data.Count < 1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)"+"values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			
			db.CloseDB();
		}else{
			db.CloseDB();
		}
	}

	
	/// <summary>
	/// Draws from 1 to bgtLast minus one and draws again while the id equals this riddle or is
	/// 'Deactive' for the player; the result stays in bugtong_nxt.
	/// </summary>
	void rand(){
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		
		if(bugtong_nxt == bugtong_id){
			rand();
		}else{
			
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			var data2 = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if(data2.Count > 0){
				rand();
			}
			
			
		}
	}

	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		var data2 = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		
		// Once 50 riddles are solved, "ClickTimes" loads; sunod still runs afterward.
		if(data2.Count >= 50){
			Application.LoadLevel("ClickTimes");
		}

		sunod();
	}
}
