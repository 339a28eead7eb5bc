/*
 * Runs the level 5 riddle 4 screen, whose answer has five slots and eight letter choices. Start
 * loads the riddle text, its answer, and the active profile's coins and saved time from
 * bugtong.db. Update counts the time down and rebuilds the answer from the slots every frame. A
 * correct answer is saved once, reserves the next riddle and starts a timed coin chain; a full but
 * wrong answer returns the click-placed letters to their tiles.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class bgt5_4 : MonoBehaviour {

	/// <summary>
	/// Seconds left. Start replaces the 150 with the time saved in this riddle's score row.
	/// </summary>
	public static float myTimer = 150;

	public TextMesh txtBugtong1;
	public Material empty_box;
	
	private string bugtong1;
	private string word1;
	private string ans;

	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	public GameObject correct_bg;
	
	public static string profile_id;
	public static int num_coin;//player coins
	
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	public AudioClip narrator;
	/// <summary>
	/// Cleared on a correct answer, which stops the countdown and the time-out branch.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// Limits the database award, the next-riddle pick and the coin chain to the first correct
	/// frame.
	/// </summary>
	private bool anim_start = true;
	
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Lets the correct or wrong sound play only once until something sets it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	
	public GameObject[] ltr = new GameObject[5];

	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];

	// Use this for initialization
	void Start () {
	
		Screen.SetResolution (480,800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
	
		level = 5;
		bugtong_id = 4;

		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
	
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		ArrayList temp_arlist = new ArrayList();
		// Column 1 of the riddle row is the text, with LINE standing for a line break, and column
		// 2 is the answer.
		temp_arlist = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",""+bugtong_id+"");
		
		bugtong1 = temp_arlist[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		
		word1 = temp_arlist[2].ToString();
		
		temp_arlist = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		
		num_coin = int.Parse(temp_arlist[3].ToString());
		profile_id = temp_arlist[0].ToString();
		
		
		// Column 3 of the score row is the saved time the countdown resumes from.
		temp_arlist = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",""+bugtong_id+"");
		myTimer = float.Parse(temp_arlist[3].ToString());
		
		db.CloseDB();
	
	}
	
	void Update () {
		
		txtCoins.text = num_coin.ToString();
		// Half volume is set whenever no temporary One shot audio object from PlayClipAtPoint
		// exists.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		
		//counting down
		if(timer_start){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// On time-out the riddle's stored time is reset to 150 and the timesup scene is
			// loaded.
			if(myTimer <= 0){
				
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
				
				db.CloseDB();
				
			}
		}
		
		// Five first letters are joined, so an empty_box slot adds e.
		ans = ltr[0].renderer.material.name.Substring(0, 1)+
			ltr[1].renderer.material.name.Substring(0, 1)+
			ltr[2].renderer.material.name.Substring(0, 1)+
			ltr[3].renderer.material.name.Substring(0, 1)+
			ltr[4].renderer.material.name.Substring(0, 1);

		if(ans == word1){
			// With t equal to Time.time times 0.005, the panel moves 10% of the remaining gap per
			// frame at 20 seconds and snaps to the target from 200 seconds on.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, 
						new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), Time.time * 0.005f);
				
				timer_start = false;
			
			if(anim_start){
				//update start
				dbAccess db = GetComponent<dbAccess>();
				
				db.OpenDB("bugtong.db");
				// Adds 5 points in the database right away. The on-screen num_coin gets its 5 only
				// when anim6 ends the coin chain about 3.5 seconds later.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5)"+
					" where profile_id = "+profile_id+"");
				// Stores the remaining time and marks the riddle Deactive, so later draws skip it
				// and chkBgtNum counts it.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive'"+
					" where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				
				db.CloseDB();	
				//update end
				
				chkBgtNum();
				
				Invoke("anim1", 1f);
			}
			// Confetti is switched on every frame while the answer is correct.
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			if(audio_wrong){
			audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}else if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[4].renderer.material.name.Substring(0,9) != "empty_box"){
			
			// Reached only when all five slots are filled, the answer is wrong, and audio_wrong is
			// set.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			
			bgt5_4_ltr_click.counter = 0;
			
			//retrieve btns
			for(int i = 0; i <= 7; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					// Only slots with an enabled collider were filled by a click. Each of the
					// eight choices matching such a slot's letter is shown and made clickable
					// again.
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			
			//remove chosen letters
			for(int j = 0; j <= 4; j++){
				if(ltr[j].collider.enabled){
					// Emptying those slots makes the all-filled test fail on the next frame, so
					// the wrong sound plays once.
					ltr[j].renderer.material = empty_box;
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
            Application.LoadLevel("main");
        }
	
	}
	
	//coin anim-----------------
	void anim1(){
		// Each step destroys the previous coin, plays the next, and schedules the following step
		// 0.5 seconds later.
		coins[0].animation.Play();
		Invoke("anim2", .5f);
	}
	
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3", .5f);
	}
	
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4", .5f);
	}
	
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5", .5f);
	}
	
	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6", .5f);
	}
	
	void anim6(){
		Destroy(coins[4]);
		// Matches the local count to the 5 points already saved.
		num_coin += 5;
	}
	
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		// Saves the coin count as displayed by the last Update.
		db.BasicQuery("update player_profile set profile_remain_points = "+ txtCoins.text +" where profile_id = "+profile_id);
		
		db.CloseDB();
	}
	
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+ txtCoins.text +" where profile_id = "+profile_id);
		
		db.CloseDB();
	}
	
	/// <summary>
	/// After rand picks the next riddle, an Active score row carrying the current time is inserted
	/// if this profile has none for it.
	/// </summary>
	void sunod(){
		rand ();
		
		dbAccess db = GetComponent<dbAccess>();
				
		db.OpenDB("bugtong.db");
		ArrayList temp_arlist = new ArrayList();
		temp_arlist = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(temp_arlist.Count < 1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)"+
							"values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");			
			db.CloseDB();
		}else{
			db.CloseDB();
		}
		
	}
	
	
	
	//randomizer-----------------
	void rand(){
		
		// Ids run from 1 to bgtLast minus 1. The current riddle, or one already Deactive for the
		// profile, causes a recursive redraw.
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id){
			rand();
		}else{
			//db-
			dbAccess db = GetComponent<dbAccess>();
			
			db.OpenDB("bugtong.db");
			ArrayList temp_arlist = new ArrayList();
			temp_arlist = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			
			if(temp_arlist.Count > 0){
				rand ();
			}
		}
		
	}
	//end of rand-----------------

	void chkBgtNum(){
		// At 50 or more Deactive rows for the profile it loads Finish, then still reserves a next
		// riddle through sunod.
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		ArrayList temp_arlist = new ArrayList();
		temp_arlist = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();

		if(temp_arlist.Count >= 50){
			Application.LoadLevel("Finish");
		}

		sunod();
	}

}
