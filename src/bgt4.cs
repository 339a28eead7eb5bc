/*
 * Runs one riddle screen. Start loads riddle 4 of level 1, its answer word, the active player's
 * coins and the saved remaining time from bugtong.db. Update counts the timer down, builds the
 * answer from the first character of each slot's material name and compares it with the word. A
 * match awards five coins, marks the riddle 'Deactive', chooses and registers the next riddle
 * through chkBgtNum, sunod and rand, and plays a chain of coin animations. A full but wrong board
 * sends the clicked letters back. The static fields are shared with the bgt4_ helper scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt4: MonoBehaviour {
	
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	string bugtong1;
	string word1;
	string ans;
	
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_choices = new GameObject[8];
	public TextMesh txtCoins;
	public GameObject[] coins = new GameObject[5];
	
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	/// <summary>
	/// Remaining seconds. It is static so bgt4_skip can copy it into the next riddle's row, and
	/// Start replaces the initial 350 with the saved value.
	/// </summary>
	public static float myTimer = 350.0f;
	
	bool timer_start = true;
	bool anim_start = true;
	/// <summary>
	/// Gates the sounds. The correct branch plays its clip once and clears this flag, and the
	/// retrieve and next buttons set it true again.
	/// </summary>
	public static bool audio_wrong = true;
	
	
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	public GameObject correct_bg;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	/// <summary>
	/// The helper scripts read these fields: num_coin and profile_id for hints, level and
	/// bugtong_id for skip, and bugtong_nxt for the next button.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		
		// palitan ang kulay ng mga label sa texting (top left, bottom left, & bottom right)
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		// Fixed to level 1, riddle 4. These numbers build every table and column name below, such
		// as level1_bugtong and bugtong1_id.
		level = 1;
		bugtong_id = 4;
		
		// kunin ang narrator ng bugtong
		if(profile_check.narr_audio)
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		
		// kunin ang bugtong at salita sa database
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList arrData = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 1 holds the riddle text, with LINE marking each line break, and column 2 holds
		// the answer word that Update compares against.
		bugtong1 = arrData[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = arrData[2].ToString();
		
		arrData = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		// From the profile whose status is 'Active', column 3 gives the coin balance and column 0
		// the profile id.
		num_coin = int.Parse(arrData[3].ToString());
		profile_id = arrData[0].ToString();
		
		arrData = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Column 3 of this player's score row holds the saved remaining time, so a resumed riddle
		// continues its countdown from there.
		myTimer = float.Parse(arrData[3].ToString());
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		// baguhin ang mga texting (coins & seconds)
		txtCoins.text = num_coin.ToString();
		
		audio.volume = 0.5f;
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		
		if(timer_start == true){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString ("F0");
			}
			// When time runs out, the time-out scene is requested, this riddle's stored time is
			// set back to 350 and the player's remaining coins to 0.
			if(myTimer <= 0){
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				db.CloseDB();
			}
		}
		
		// combine ang apat na salita sa letter board
		ans = ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)+ltr[2].renderer.material.name.Substring(0,1)+ltr[3].renderer.material.name.Substring(0,1);
		if(ans == word1){
			// The current position is lerped toward a fixed target each frame, with a factor that
			// grows with Time.time, so the panel eases in and settles there.
			correct_bg.transform.position = Vector3.Lerp(
			correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			
			// anim_start lets the reward block run only once, so the award, the next-riddle choice
			// and the animation are not repeated on later frames while the answer stays correct.
			if(anim_start == true){
				// insert sa database ang pagkakakuha ng 5 coins
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				// Saves the remaining time and marks the riddle 'Deactive', which is the status
				// that rand and chkBgtNum query for.
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
                
                chkBgtNum();
				// anim1 starts five steps spaced half a second apart, and anim6 then adds the same
				// 5 coins to num_coin for the display.
				Invoke("anim1", 1.0f);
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
		else{
			if(audio_wrong == true){
				// Only runs when all four slots hold a letter, tested by the first nine characters
				// of each material name.
				if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box"){
					AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
					bgt4_ltr_click.counter = 0;
					for(int x=0; x<=7; x++){
						for(int s = 0; s <= ltr.Length - 1; s++) {
							// Only slots with an enabled collider were filled by clicking. Hint
							// slots have their collider off, so their matching choices stay
							// hidden.
							if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
								ltr_choices[x].renderer.enabled=true;
								ltr_choices[x].collider.enabled = true;
							}
						}
					}
					// Clearing only collider-enabled slots leaves the hint letters on the board.
					for(int y=0; y<=3; y++){
						if(ltr[y].collider.enabled)
						ltr[y].renderer.material = empty_box;
					}
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("main");
	}
	
	/// <summary>
	/// Each step plays one coin's animation and schedules the next step; the next step destroys
	/// that coin. This means coins must hold five animated objects.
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
		
		// ipakita sa texting kung ano ang score
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Pause and quit both save the remaining time and the coin text shown in txtCoins. Update
	/// copies num_coin into that text every frame.
	/// </summary>
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		db.CloseDB();
	}
	
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		db.CloseDB();
	}
	
	/// <summary>
	/// Picks the next riddle through rand, then inserts an 'Active' row for it carrying the current
	/// remaining time, unless this player already has a row for it.
	/// </summary>
	void sunod(){
		rand ();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList arrData = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(arrData.Count < 1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		}else{
			db.CloseDB();
		}
	}
	
	/// <summary>
	/// Draws again while the pick equals the current riddle or has a 'Deactive' row for this
	/// player. The result stays in the static bugtong_nxt for bgt4_susunod.
	/// </summary>
	void rand(){
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id){
			rand();
		}else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList arrData = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if(arrData.Count>0){
				rand();
			}
		}
	}
    
    void chkBgtNum(){
        dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList arrData = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
        
        // With 50 or more 'Deactive' entries the BatoPik scene is requested, and sunod still runs
        // afterward.
        if(arrData.Count >= 50){
            Application.LoadLevel("BatoPik");
        }
        sunod();
    }
}
