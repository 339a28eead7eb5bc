/*
 * Runs riddle puzzle 14 with its own static state. Start reads the riddle, the answer, the active
 * player's coins and the saved time left from bugtong.db. Update runs the countdown, builds a word
 * from the four boxes on every frame and handles a right or a wrong fill. A right answer saves the
 * reward and a 'Deactive' status, chooses the next puzzle through chkBgtNum, sunod and rand, and
 * starts the anim1 to anim6 coin chain. Pause and quit write back the time left and the shown coin
 * count.
 */
using UnityEngine;
using System.Collections;

public class bgt3_14 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	/// <summary>
	/// word1 is the stored answer, and ans is rebuilt on every frame from the four box materials.
	/// </summary>
	string bugtong1,word1,ans;
	public TextMesh txtCoins,txtSeconds,txtSec;
	public GameObject correct_bg;
	
	/// <summary>
	/// Static so that bgt3_14_hint_add and bgt3_14_hint_remove can read and change coins and the
	/// profile id directly.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	public AudioClip narrator,wrong,correct;
	
	/// <summary>
	/// Answer boxes, left to right; a material name beginning with empty_box means the box is
	/// empty.
	/// </summary>
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] coins = new GameObject[5];
     public ParticleSystem[] conf = new ParticleSystem[3];
     public GameObject[] ltr_choices = new GameObject[8];
	
	bool timer_start = true;
	/// <summary>
	/// Seconds left; overwritten in Start with this player's saved value for puzzle 14.
	/// </summary>
	public static float myTimer = 250;
	/// <summary>
	/// Makes the reward and database writes happen only on the first matching frame.
	/// </summary>
	bool anim_start = true;
	
	/// <summary>
	/// While true, a match plays the correct clip once and clears the flag, and full wrong fills
	/// are checked.
	/// </summary>
	public static bool audio_wrong = true;
	
	void Start () {
		Screen.SetResolution(480,800,true);	
		level = 3;
		bugtong_id = 14;
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// Table and column names include level, so level is assigned first; column 1 is riddle
		// text with LINE for line breaks, and column 2 is the answer.
		ArrayList array = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		bugtong1 = array[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		
		word1 = array[2].ToString();
		
		// The 'Active' profile gives the id in column 0 and the coins in column 3.
		array = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(array[3].ToString());
		profile_id = array[0].ToString();
		
		// Column 3 of the score row for this player and puzzle holds the saved time left.
		array = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		myTimer = float.Parse(array[3].ToString());
		db.CloseDB();
	}
	void Update () {
		txtCoins.text = num_coin.ToString();
		// Half volume is applied to the scene audio on frames when no "One shot audio" object from
		// PlayClipAtPoint exists.
		if(!GameObject.Find("One shot audio")){
			audio.volume = .5f;
		}
		
		//timer
		if(timer_start){
			// Frame-time countdown, shown rounded to whole seconds.
			if(myTimer > 0){                                                  
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			// At zero the scene changes to timesup, and the puzzle's stored time goes back to 250.
			if(myTimer <= 0){
				Application.LoadLevel("timesup");
				
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (250) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
     	
		// One character from each box: materials starting A, B, C and D give "ABCD", and an empty
		// box contributes "e".
		ans = ltr[0].renderer.material.name.Substring(0, 1)+ ltr[1].renderer.material.name.Substring(0, 1)+ ltr[2].renderer.material.name.Substring(0, 1)+ ltr[3].renderer.material.name.Substring(0, 1);
		if (ans == word1) {	
               // The Lerp factor Time.time * 0.005 reaches 1 at 200 seconds since startup, after
               // which the banner lands on the target at once.
               correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-.5258341f), Time.time * 0.005f);
			
			// Freezes the time left for later pause or quit saves.
			timer_start = false;
			if(anim_start){
				 dbAccess db = GetComponent<dbAccess>();
                    db.OpenDB("bugtong.db");
                    // The database gains 5 points now, while num_coin gains them only when anim6
                    // runs about 3.5 seconds later.
                    db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "" );
				// Saves the whole-second time left and marks puzzle 14 'Deactive', so rand and
				// skip exclude it and chkBgtNum counts it.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
                    db.CloseDB();
				
				// Called after the status update so the count includes this puzzle; it also sets
				// bugtong_nxt.
				chkBgtNum();
				Invoke("anim1",1f);
			}
			
			// Confetti stays on for every matching frame.
			conf[0].enableEmission = true;
               conf[1].enableEmission = true;
               conf[2].enableEmission = true;
			
               if(audio_wrong){
                    // Silences the scene audio, then plays the correct clip once.
                    audio.Stop();
                    AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
                    audio_wrong = false;
               } 
			
               anim_start = false;
		}
          else if(audio_wrong){
			// All four boxes are filled but the word is wrong: choices for boxes still open to
			// clicks are shown again and those boxes are cleared, while hint-locked boxes stay.
			if(ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[3].renderer.material.name.Substring(0, 9) != "empty_box"){
                         AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
                         
                         // Resets the click counter shared with the letter and hint scripts.
                         bgt3_14_ltr_click.counter = 0;
                         // Matching compares first characters only, so every choice sharing a
                         // cleared letter reappears.
                         for(int x = 0 ; x <= 7; x++){
                              for(int s = 0; s <= ltr.Length - 1; s++) {
                                  if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
                                      ltr_choices[x].renderer.enabled = true;
                                      ltr_choices[x].collider.enabled = true;
                                  }
                              }
                         }
                         
                         // Clearing must follow the loop above, or every box would read empty_box
                         // and no choice would be matched.
                         for(int y = 0 ; y <= 3; y++){
                              if(ltr[y].collider.enabled == true){
                                   ltr[y].renderer.material = empty_box;
                              }
                         }
                    }
          }
		
		// Escape, or the Android back button, loads main.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("main");;
		}
	}
	/// <summary>
	/// Chained by Invoke at half-second steps: each step destroys the previous coin and plays the
	/// next, and anim6 adds the 5 coins to num_coin.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();
		Invoke("anim2",.5f);
	}
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",.5f);
	}
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",.5f);
	}
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",.5f);
	}
	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",.5f);
	}
	void anim6(){
		Destroy (coins[4]);
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Writes the time left and txtCoins.text, which mirrors num_coin as of the last Update.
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
	/// rand sets bugtong_nxt; a score row for it is inserted with status 'Active' and the current
	/// time only when none exists for profile_check.user_id.
	/// </summary>
	void sunod(){
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList array = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(array.Count < 1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		}else{
			db.CloseDB();
		}
	}
	
	void rand(){
          // The upper bound is exclusive, so bgtLast 20 yields 1 to 19; the current id and ids
          // with a 'Deactive' row trigger another recursive draw.
          bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
          if(bugtong_nxt == bugtong_id){rand();}
          else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
               	ArrayList array = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
               	if(array.Count > 0){rand();}
          }
     }
	
	/// <summary>
	/// Loads ClickTimes when the list of this player's 'Deactive' rows holds 50 or more entries,
	/// and always calls sunod afterwards.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList array = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		if(array.Count >= 50){
			Application.LoadLevel("ClickTimes");
		}
		sunod();
	}
	
	
}
