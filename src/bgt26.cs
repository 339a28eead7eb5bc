/*
 * Runs one riddle scene that has four answer slots. Start loads the riddle text, the answer word,
 * the active profile and its saved time from bugtong.db. Update counts the timer down and joins
 * the first letter of each slot's material name to compare it with the word. A correct answer
 * saves points and a Deactive status, picks the next riddle through chkBgtNum, sunod and rand, and
 * starts the anim1 to anim6 coin chain. A full but wrong answer sends the placed letters back.
 * Static fields are shared with the hint, letter and button scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt26 : MonoBehaviour {
	public TextMesh txtBugtong1;									//Lalagayan ng bugtong
	/// <summary>
	/// A slot's material name holds the placed letter as its first character, or starts with
	/// "empty_box" when the slot is empty.
	/// </summary>
	public GameObject[] ltr = new GameObject[4];					//Mga letters sa game scene
	public Material empty_box;										//Default na material, pwede baguhin

	private string bugtong1, word1, ans;							//String lang itong mga to

	public TextMesh txtCoins, txtSeconds, txtSec;					//Timer

	public GameObject correct_bg;									//Correct background

	public GameObject[] coins = new GameObject[5];					//Yung mga coins na lilipad sa taas
	public ParticleSystem[] conf = new ParticleSystem[3];			//Yung confetti

	public GameObject[] ltr_choices = new GameObject[8];

	public AudioClip narrator, wrong, correct;

	/// <summary>
	/// It is static so bgt26_skip can store it; Start replaces it with the time saved for this
	/// profile and riddle.
	/// </summary>
	public static float myTimer = 350;
	private bool timer_start=true;
	/// <summary>
	/// Keeps the reward to one run: the database update, the next-riddle pick and the coin
	/// animation happen only on the first frame the answer matches.
	/// </summary>
	private bool anim_start=true;

	/// <summary>
	/// Acts as a play-once flag for the correct sound. bgt26_ltr_retrieve and bgt26_susunod set it
	/// back to true.
	/// </summary>
	public static bool audio_wrong= true;

	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	/// <summary>
	/// Filled by rand; bgt26_susunod builds the next scene name from it.
	/// </summary>
	public static int bugtong_nxt;
	public static int level;

	// Use this for initialization
	void Start () {
		Screen.SetResolution(480,800,true);
	
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 1;
		bugtong_id = 26;

		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess dbManager = GetComponent<dbAccess>();								//referencing dbAcess
		dbManager.OpenDB("bugtong.db");												//opening query
		// The result is a flat list of the matched row's column values: index 1 is the riddle text
		// and index 2 the answer word.
		ArrayList qStrings = dbManager.SingleSelectWhere("level"+level+"_bugtong",									//Condition for load (from DB), "SingleSelectWhere" parameters -> ("Table name","Columns name","Column to check","condition type","data to check with")
		                                                 "*","bugtong"+level+"_id", "=", bugtong_id.ToString());

		bugtong1 = qStrings[1].ToString();											//DB COLUMN | FIRST ROW
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");							//Replace LINE with an actual line break for display
		word1 = qStrings[2].ToString();

		//Solicit profile_id and num_coin
		qStrings = dbManager.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		// Column 3 of the active profile row is its coin count and column 0 its id.
		num_coin = int.Parse(qStrings[3].ToString());
		profile_id=qStrings[0].ToString();

		//Solicit timer
		qStrings = dbManager.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// The countdown resumes from the saved time in column 3 of this profile's score row for
		// this riddle.
		myTimer=float.Parse(qStrings[3].ToString());

		dbManager.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		audio.volume=0.5f;
		if (!GameObject.Find ("One shot audio")) {
						audio.volume = 0.5f;
				}
		// timer_start is cleared on a correct answer, which freezes myTimer at the value that gets
		// stored.
		if (timer_start){
			if (myTimer > 0) {
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			// On time-out, the queries that follow LoadLevel still run in this frame. They reset
			// the saved time to 350 and the remaining points to 0.
			if (myTimer <= 0) {
				Application.LoadLevel("timesup");
				
				dbAccess dbManager = GetComponent<dbAccess>();
				dbManager.OpenDB("bugtong.db");
				dbManager.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
				dbManager.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				dbManager.CloseDB();
			}
		} 

		// Example: slot materials named k..., a..., m..., a... give "kama", which is then compared
		// with word1.
		ans=ltr[0].renderer.material.name.Substring (0, 1) + ltr[1].renderer.material.name.Substring (0, 1) +ltr[2].renderer.material.name.Substring (0, 1) +ltr[3].renderer.material.name.Substring (0, 1);
		if (ans == word1) {	
						// The lerp factor grows with Time.time, so the background reaches its
						// fixed target sooner the longer the game has been running.
						correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3 (-0.000000483250f, -0.0000006589573f, -0.5258341f * 1), Time.time * 0.005f);
			timer_start=false;

				if(anim_start)						
				{
								dbAccess dbManager = GetComponent<dbAccess>();
								dbManager.OpenDB("bugtong.db");
								// Adds 5 to both total and remaining points, then stores the
								// frozen time with the Deactive status, which rand and chkBgtNum
								// read as solved.
								dbManager.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
								//update the table
								dbManager.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
								dbManager.CloseDB();
								// The next riddle is picked and registered before anim1 starts one
								// second later.
								chkBgtNum();
						Invoke("anim1",1);
						}
			
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			// The correct clip plays on the first solved frame and then stays silent until
			// audio_wrong is set true again.
			if(audio_wrong){
           	 	audio.Stop();
           	 	AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
           	 	audio_wrong=false;
			}	
			anim_start=false;
		}else if (audio_wrong == true && ltr [0].renderer.material.name.Substring (0, 9) != "empty_box" && 
		    		ltr [1].renderer.material.name.Substring (0, 9) != "empty_box" && 
		   			ltr [2].renderer.material.name.Substring (0, 9) != "empty_box" &&
		          ltr [3].renderer.material.name.Substring (0, 9) != "empty_box") {
						// All four slots are filled but the answer is wrong. The placed choices
						// come back. Only slots with an enabled collider are cleared, so letters
						// placed by a hint stay.
						AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
						// Resets the counter that bgt26_ltr_click and bgt26_hint_add share.
						bgt26_ltr_click.counter=0;
						// A choice is shown again when any slot with an enabled collider holds a
						// letter equal to the first character of the choice's own material name.
						for(int i=0;i<=7;i++){
							for(int s = 0; s <= ltr.Length - 1; s++) {
								if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
									ltr_choices[i].renderer.enabled=true;
									ltr_choices[i].collider.enabled=true;
								}
							}
						}
						// Slots are cleared only after the matching pass, because the matching
						// reads the slot materials that this loop replaces.
						for(int i=0;i<=3;i++){
							if(ltr[i].collider.enabled){
								ltr[i].renderer.material=empty_box;
							}
						}
				}
		
		if (Input.GetKeyDown (KeyCode.Escape)) { // For android
						Application.LoadLevel ("main");
		}

	}

	/// <summary>
	/// anim1 to anim6 form a chain. Each step destroys the previous coin, plays the next coin's
	/// animation and schedules the next step 0.5 s later.
	/// </summary>
	void anim1(){
		coins [0].animation.Play ();
		Invoke ("anim2", 0.5f);
	}
	
	void anim2(){
		Destroy (coins [0]);
		coins [1].animation.Play ();
		Invoke ("anim3", 0.5f);
	}
	
	void anim3(){
		Destroy (coins [1]);
		coins [2].animation.Play ();
		Invoke ("anim4", 0.5f);
	}

	void anim4(){
		Destroy (coins [2]);
		coins [3].animation.Play ();
		Invoke ("anim5", 0.5f);
	}

	void anim5(){
		Destroy (coins [3]);
		coins [4].animation.Play ();
		Invoke ("anim6", 0.5f);
	}

	void anim6(){
		Destroy (coins [4]);
		// This matches the 5 points written to the database when the riddle was solved, and Update
		// shows it through txtCoins.
		num_coin += 5;
	}


	/// <summary>
	/// Saves the current timer and the displayed coin text so the scene can resume from them.
	/// </summary>
	void OnApplicationPause(){
				
				dbAccess dbManager = GetComponent<dbAccess>();
				dbManager.OpenDB("bugtong.db");
		dbManager.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		// txtCoins.text is filled from num_coin in Update, so the value written here is the count
		// as of the last frame.
		dbManager.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
				dbManager.CloseDB();
				
	}

	void OnApplicationQuit(){
				
				dbAccess dbManager = GetComponent<dbAccess>();
				dbManager.OpenDB("bugtong.db");
		dbManager.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		dbManager.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
				dbManager.CloseDB();
	}

	/// <summary>
	/// Inserts an Active score row with the current time for the chosen next riddle, but only when
	/// this profile has no row for it yet. An existing row keeps its saved values.
	/// </summary>
	void sunod(){
		rand();
		dbAccess dbManager= GetComponent<dbAccess>();									//tawag sa DB access (empty parameter kasi locally meang kapareha)
		dbManager.OpenDB("bugtong.db");
		ArrayList bgt_num=dbManager.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if (bgt_num.Count < 1) {
			dbManager.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			dbManager.CloseDB();			
		}
		else
			dbManager.CloseDB();

	}
	
	/// <summary>
	/// Draws an id from 1 to bgtLast - 1, since the int form of Random.Range leaves out the max. It
	/// draws again while the id equals the current riddle or is already Deactive for this profile.
	/// </summary>
	void rand(){
		bugtong_nxt=Random.Range(1,btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id){
			rand ();
		}
		else{
		dbAccess dbManager= GetComponent<dbAccess>();									//tawag sa DB access (empty parameter kasi locally meang kapareha)
		dbManager.OpenDB("bugtong.db");
		ArrayList bgt_random=dbManager.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
		dbManager.CloseDB();
		if(bgt_random.Count>0){
			rand ();
		}
		}
	}
	/// <summary>
	/// Counts this profile's Deactive rows for the level and loads BatoPik at 50 or more, then
	/// calls sunod either way.
	/// </summary>
	void chkBgtNum(){
		dbAccess dbManager= GetComponent<dbAccess>();									//tawag sa DB access (empty parameter kasi locally meang kapareha)
		dbManager.OpenDB("bugtong.db");
		ArrayList bgt_count=dbManager.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		dbManager.CloseDB();
		if(bgt_count.Count>=50){
			Application.LoadLevel("BatoPik");
		}
		
		sunod();
	}

}
