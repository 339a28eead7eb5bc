/*
 * Runs one riddle screen of level 5, riddle 30, whose answer has ten letters. Start loads the
 * riddle text, its answer, and the active profile's coins and saved time from bugtong.db. Update
 * then counts the time down and checks the ten answer slots every frame. The slots are filled and
 * emptied by the click, retrieve and hint scripts, which share this class's static coins, ids and
 * audio_wrong flag. A correct answer is saved once, reserves the next riddle and starts a timed
 * coin chain; a full but wrong answer clears the slots the player filled.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class bgt5_30 : MonoBehaviour {

	/// <summary>
	/// Seconds left. It is static so the skip script can carry it into the next riddle's score row,
	/// and Start replaces the 150 with the saved value.
	/// </summary>
	public static float myTimer = 150;

	public TextMesh txtBugtong1;
	public Material empty_box;
	
	private string bugtong1;
	private string word1;
	/// <summary>
	/// Built each frame in Update from the first letter of every slot's material name.
	/// </summary>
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
	/// Cleared on a correct answer, which stops the clock and keeps the time-out branch from
	/// running.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// Lets the database award, the next-riddle pick and the coin chain run on the first correct
	/// frame only.
	/// </summary>
	private bool anim_start = true;
	
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Lets the correct or wrong sound play once; the retrieve and next-button scripts set it back
	/// to true.
	/// </summary>
	public static bool audio_wrong = true;
	
	/// <summary>
	/// Answer slots. An empty slot carries a material whose name starts with empty_box.
	/// </summary>
	public GameObject[] ltr = new GameObject[10];

	/// <summary>
	/// Played and destroyed in turn by anim1 to anim6.
	/// </summary>
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// Letter tiles the player picks from; a wrong full answer re-enables the placed ones.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[10];

	// Use this for initialization
	void Start () {
	
		Screen.SetResolution (480,800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
	
		level = 5;
		bugtong_id = 30;

		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
	
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		ArrayList temp_arlist = new ArrayList();
		// In the riddle row, column 1 is the text, with LINE marking line breaks, and column 2 is
		// the answer.
		temp_arlist = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",""+bugtong_id+"");
		
		bugtong1 = temp_arlist[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		
		word1 = temp_arlist[2].ToString();
		
		// For the Active profile, column 0 is its id and column 3 its coins.
		temp_arlist = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		
		num_coin = int.Parse(temp_arlist[3].ToString());
		profile_id = temp_arlist[0].ToString();
		
		
		// Column 3 of this profile's score row for the riddle is the saved time, so the countdown
		// resumes from it.
		temp_arlist = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",""+bugtong_id+"");
		myTimer = float.Parse(temp_arlist[3].ToString());
		
		db.CloseDB();
	
	}
	
	void Update () {
		
		txtCoins.text = num_coin.ToString();
		// PlayClipAtPoint creates a temporary object named One shot audio. The scene's own audio
		// is set to half volume whenever no such object exists.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		
		//counting down
		if(timer_start){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// On time-out the riddle's score row gets its time set back to 150 and the timesup
			// scene is loaded.
			if(myTimer <= 0){
				
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
				
				db.CloseDB();
				
			}
		}
		
		// Each slot adds one character, so an empty_box slot adds e. Slots holding b and a
		// materials, for example, begin the string ba.
		ans = ltr[0].renderer.material.name.Substring(0, 1)+
			ltr[1].renderer.material.name.Substring(0, 1)+
			ltr[2].renderer.material.name.Substring(0, 1)+
			ltr[3].renderer.material.name.Substring(0, 1)+
			ltr[4].renderer.material.name.Substring(0, 1)+
			ltr[5].renderer.material.name.Substring(0, 1)+
			ltr[6].renderer.material.name.Substring(0, 1)+
			ltr[7].renderer.material.name.Substring(0, 1)+
			ltr[8].renderer.material.name.Substring(0, 1)+
			ltr[9].renderer.material.name.Substring(0, 1);

		if(ans == word1){
			// t is Time.time times 0.005. At 20 seconds into the scene the panel closes 10% of the
			// remaining gap each frame; from 200 seconds on it lands on the target at once.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, 
						new Vector3(-4.8325e-07f,-6.589573e-07f,-0.5258341f), Time.time * 0.005f);
				
				timer_start = false;
			
			if(anim_start){
				//update start
				dbAccess db = GetComponent<dbAccess>();
				
				db.OpenDB("bugtong.db");
				// Adds 5 to both point totals in the database. num_coin rises only when anim6
				// runs, about 3.5 seconds later: 1 second plus five 0.5 second steps.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5)"+
					" where profile_id = "+profile_id+"");
				// Saves the remaining time and marks the riddle Deactive. rand and skip exclude
				// Deactive riddles, and chkBgtNum counts them.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive'"+
					" where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				
				db.CloseDB();	
				//update end
				
				chkBgtNum();
				
				Invoke("anim1", 1f);
			}
			// Confetti stays switched on in every frame while the answer is correct.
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
			ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[5].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[6].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[7].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[8].renderer.material.name.Substring(0,9) != "empty_box" &&
			ltr[9].renderer.material.name.Substring(0,9) != "empty_box"){
			
			// Reached only when all ten slots are filled, the answer is wrong, and audio_wrong is
			// set.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			
			// Resets the click count kept by the letter click script.
			bgt5_30_ltr_click.counter = 0;
			
			//retrieve btns
			for(int i = 0; i <= 9; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					// A slot with its collider enabled was filled by a click; hint-placed slots
					// have theirs off, so their tiles stay hidden. Every choice whose first letter
					// matches a click-filled slot is shown again, so one slot can revive two tiles
					// with the same letter.
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			
			//remove chosen letters
			for(int j = 0; j <= 9; j++){
				if(ltr[j].collider.enabled){
					// Only click-filled slots are emptied, so the all-filled test fails on the
					// next frame and the wrong sound plays once.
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
		// Each step destroys the previous coin, plays the next one, and schedules the following
		// step 0.5 seconds later.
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
		// Brings the local count in line with the 5 points already written to the database.
		num_coin += 5;
	}
	
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		// txtCoins.text holds num_coin as shown by the last Update.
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
	/// Picks the next riddle through rand. If profile_check.user_id has no score row for it yet, an
	/// Active row is inserted carrying the current remaining time, so the next scene's Start finds
	/// one.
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
		
		// The int overload of Random.Range excludes its upper bound, so ids run from 1 to bgtLast
		// minus 1. A draw equal to this riddle, or already Deactive for the profile, is redrawn by
		// a fresh recursive call.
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
		// Counts this profile's Deactive rows in the level's score table. At 50 or more it loads
		// the Finish scene, but it still goes on to pick the next riddle.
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
