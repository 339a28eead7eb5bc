/*
 * Runs a seven-box word puzzle for level 2, id 15. It reads the clue, answer, coins and saved time
 * from the database and counts the time down each frame. It rebuilds the answer from the boxes'
 * material names. A correct answer stops the timer, stores 5 points and the finish time, and picks
 * and registers the next puzzle. It also starts the coin chain anim1 to anim6. A full but wrong
 * answer plays a sound and sends the placed letters back. The hint, letter, skip and next scripts
 * share the static fields.
 */
using System;
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_15 : MonoBehaviour {
	
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	private string bugtong1;
	private string word1;
	private string ans;
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	public GameObject correct_bg;
	
	/// <summary>
	/// num_coin is the local coin count that the hint buttons spend and Update shows in txtCoins.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	public static float myTimer = 300.0f;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Gates both result sounds. Only the correct branch clears it, and retrieving a letter or
	/// pressing next sets it again.
	/// </summary>
	public static 	bool audio_wrong = true;
	private bool timer_start = true;
	/// <summary>
	/// Lets the database work for a correct answer run once, because the correct branch repeats
	/// every frame.
	/// </summary>
	private bool anim_start = true;
	
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];

	// Use this for initialization
	void Start () {
		
		Screen.SetResolution(480,800,true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 2;
		bugtong_id = 15;
		
		// Play Narrator
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess con = GetComponent<dbAccess>();
		con.OpenDB("bugtong.db");
		ArrayList list = new ArrayList();
		list = con.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		// Columns are read by position: index 1 is the clue, with each "LINE" turned into a
		// newline, and index 2 is the answer word that Update compares against.
		bugtong1 = list[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = list[2].ToString();
		
		// Coins come from column 3 and the profile id from column 0 of the row whose
		// profile_status is 'Active'.
		list = con.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		
		num_coin = int.Parse(list[3].ToString());
		profile_id = list[0].ToString();
		
		list = con.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=", profile_id,"bugtong"+level+"_id","=", bugtong_id.ToString());
		// Expects a score row for this profile and puzzle, such as the one sunod or a skip
		// inserts. Column 3 holds the time left, so the countdown resumes from the saved value.
		myTimer = float.Parse(list[3].ToString());
		
		con.CloseDB();
		
	}
	
	
	void Update () {
		
		txtCoins.text = num_coin.ToString();
		
		// turn down BG Music
		
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}

		
		if(timer_start){
			if (myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// When time reaches zero, the timesup scene is loaded and this puzzle's stored time is
			// set back to the full 300 seconds.
			if(myTimer <= 0)
			{
				
				Application.LoadLevel("timesup");
				dbAccess con = GetComponent<dbAccess>();
				
				con.OpenDB("bugtong.db");
				con.BasicQuery("update level"+level+"_score set score"+level+"_time = (300) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				//reset remain_points
				con.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = "+profile_id);
				
				con.CloseDB();
			}
		}
		
		
		// The answer is the first character of each box's material name, in box order. An empty
		// box adds "e" from "empty_box", and boxes starting s,a,m,p,l,e,s give "samples".
		ans = ltr[0].renderer.material.name.Substring(0,1)+
			  ltr[1].renderer.material.name.Substring(0,1)+
			  ltr[2].renderer.material.name.Substring(0,1)+
			  ltr[3].renderer.material.name.Substring(0,1)+
			  ltr[4].renderer.material.name.Substring(0,1)+
			  ltr[5].renderer.material.name.Substring(0,1)+
			  ltr[6].renderer.material.name.Substring(0,1);
		
		if(ans == word1){			
			// The Lerp factor Time.time * 0.005 grows with play time and reaches 1 after 200
			// seconds. Lerping every frame moves the banner onto the fixed point well before that.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), Time.time * 0.005f);
			timer_start = false;
			
			
			if(anim_start){
				
				// Insert to Database
				
				dbAccess con = GetComponent<dbAccess>();
				con.OpenDB("bugtong.db");
				// The database gets 5 points now, but num_coin gets its 5 only when anim6 runs
				// about 3.5 seconds later (1.0 plus five 0.5 steps).
				con.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + ""); 
				
				// Update Level "SCORE" database
				con.BasicQuery("update level"+level+"_score set score"+level+"_time = "+ myTimer.ToString("F0") + " , score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				con.CloseDB();
				
				// alternate bugtong					
				chkBgtNum();
				
				Invoke("anim1", 1.0f);
				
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
		}else{
			if(audio_wrong)
			{
				// Runs only while audio_wrong is set and no box is empty. Emptying the clickable
				// boxes below then makes this a one-time action per full wrong attempt.
				if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" 
				&& ltr[1].renderer.material.name.Substring(0,9) != "empty_box" 
				&& ltr[2].renderer.material.name.Substring(0,9) != "empty_box" 
				&& ltr[3].renderer.material.name.Substring(0,9) != "empty_box" 
				&& ltr[4].renderer.material.name.Substring(0,9) != "empty_box"
				&& ltr[5].renderer.material.name.Substring(0,9) != "empty_box"
				&& ltr[6].renderer.material.name.Substring(0,9) != "empty_box"
				){
					
						AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
					
					//reset click counter
					bgt2_15_ltr_click.counter = 0;
					
					// With all boxes full and wrong, every placed choice is shown again and each box
					// still clickable is emptied; hinted boxes keep their letter because hint_add
					// disables their collider.
					for(int a=0; a<=7; a++) {
						//enable choices
						for(int s = 0; s <= ltr.Length - 1; s++) {
							// A choice is shown again when any clickable box holds a material with
							// the same first letter. Two choices sharing a letter both come back
							// for one matching box.
							if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[a].renderer.material.name.Substring(0,1)) {
								ltr_choices[a].renderer.enabled = true;
								ltr_choices[a].collider.enabled = true;
							}
						}
					}
					
					for(int i=0; i<=6; i++) {
						//restore ltr to empty box
						if(ltr[i].collider.enabled){
							ltr[i].renderer.material = empty_box;
						}
					}
				}
			}
			
		}
		
		
		 if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel("main");
	
	}
	
	
	/// <summary>
	/// Each step runs 0.5 seconds after the last, destroys the previous coin and plays the next
	/// coin's animation. anim6 removes the last coin and adds the 5 coins.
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
	
	/// <summary>
	/// Saves the remaining time for this puzzle and the coin count. The coin count is taken from
	/// txtCoins.text, which Update refreshes from num_coin every frame.
	/// </summary>
	void OnApplicationPause(){
		
		dbAccess con = GetComponent<dbAccess>();
			
		con.OpenDB("bugtong.db");
		// Update Level "SCORE" database
		con.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString("F0") + "' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		// update player_profile db
		con.BasicQuery("update player_profile set profile_remain_points = "+ txtCoins.text +" where profile_id = "+profile_id);
		con.CloseDB();
	}

	/// <summary>
	/// Does the same two saves as OnApplicationPause.
	/// </summary>
	void OnApplicationQuit(){
		
		dbAccess con = GetComponent<dbAccess>();
		
		con.OpenDB("bugtong.db");
		// Update Level "SCORE" database
		con.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+ myTimer.ToString("F0") + "' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		// update player_profile db
		con.BasicQuery("update player_profile set profile_remain_points = "+ txtCoins.text +" where profile_id = "+profile_id);
		con.CloseDB();
	}
	
	/// <summary>
	/// Picks the next id through rand, then inserts an 'Active' score row for it with the current
	/// remaining time. The insert only happens if this user has no row for that id yet.
	/// </summary>
	void sunod(){
		rand();
		
		dbAccess con = GetComponent<dbAccess>();
		con.OpenDB("bugtong.db");
		ArrayList chk = new ArrayList();
		chk = con.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=", bugtong_nxt.ToString());
		
		if (chk.Count < 1){
			con.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)" + "values(" + profile_check.user_id +", "+ bugtong_nxt +", '"+ bgt2_15.myTimer.ToString("F0") +"', 'Active')");
			con.CloseDB();
		}else{
			con.CloseDB();
		}
	}
	
	/// <summary>
	/// Draws ids until one differs from this puzzle and has no 'Deactive' row for this user. Each
	/// rejected draw calls rand again.
	/// </summary>
	void rand(){
		
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id){
			rand();
		}else{
			dbAccess con1 = GetComponent<dbAccess>();
			con1.OpenDB("bugtong.db");
			ArrayList chk1 = new ArrayList();
			chk1 = con1.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			con1.CloseDB();
			if(chk1.Count > 0){
				rand();
			}	
		}
	}
	
	void chkBgtNum(){
		dbAccess con1 = GetComponent<dbAccess>();
		con1.OpenDB("bugtong.db");
		ArrayList chk1 = new ArrayList();
		chk1 = con1.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		con1.CloseDB();
	
		// With 50 or more 'Deactive' rows for this user in the level, the FindTheDiff scene is
		// loaded, and sunod still runs afterwards.
		if (chk1.Count >= 50){
			Application.LoadLevel("FindTheDiff");
		}
		
		sunod();
	}
}
