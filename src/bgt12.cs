using UnityEngine;
using System.Collections;


/// <summary>
/// Riddle 12 of level 1: three letter slots, a 350 second default timer, and a 5 coin reward.
/// </summary>
public class bgt12 : MonoBehaviour {
	
	public Material empty_box;
	
	public TextMesh txtBugtong1;
	string bugtong1;
	
	string word1;
	string ans;
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	bool timer_start = true;
	bool anim_start = true;
	
	public GameObject[] ltr = new GameObject[3];
	public GameObject[] coins = new GameObject[5];
	public GameObject correct_bg;
	
	public static string profile_id; //id
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	public AudioClip narrator;
	
	public AudioClip wrong;
	public AudioClip correct;
	
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	public GameObject[] ltr_choices = new GameObject [8];
	
	public static float myTimer = 350;
	public static bool audio_wrong = true;
	
	
	// Use this for initialization
	void Start () {
		
		Screen.SetResolution (480, 800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 1;
		bugtong_id = 12;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB ("bugtong.db");
		// Riddle row: column 1 is the text, with "LINE" marking line breaks, and column 2 is the
		// answer.
		ArrayList bugtong = db.SingleSelectWhere ("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		bugtong1 = bugtong[1].ToString ();
		
		txtBugtong1.text = (bugtong1).Replace ("LINE", "\n");
		
		word1 = bugtong[2].ToString();
		
		// The 'Active' profile row: column 0 is the id and column 3 is the coins left.
		bugtong = db.SingleSelectWhere ("player_profile","*","profile_status", "=", "'Active'");
		num_coin = int.Parse (bugtong [3].ToString ());
		profile_id = bugtong [0].ToString ();
		
		bugtong = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		// Resumes the saved remaining time from column 3 of this riddle's score row.
		myTimer = float.Parse(bugtong[3].ToString());
		
		db.CloseDB ();
		
	}
	
	void Update () {
		
		txtCoins.text = num_coin.ToString();
		
		audio.volume = 0.5f;
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		
		if (timer_start == true) {
			if(myTimer >0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			// On time out the saved time resets to 350 and the profile's coins are set to 0.
			if(myTimer<=0){
				Application.LoadLevel ("timesup");
				
				dbAccess db = GetComponent<dbAccess>();
				
				db.OpenDB ("bugtong.db");
				
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				
				db.CloseDB ();
			}
		}
		
		
		// The answer is the first character of each slot's material. Empty slots give "e".
		ans = ltr[0].renderer.material.name.Substring(0, 1)
			+ ltr[1].renderer.material.name.Substring(0, 1)
				+ ltr[2].renderer.material.name.Substring(0, 1);

		if(ans == word1){
			
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
			timer_start =false;
			
			// anim_start makes the reward and the database writes happen once, even though Update
			// keeps matching.
			if(anim_start == true){ //anim and coins
				
				dbAccess db = GetComponent<dbAccess>();
				
				db.OpenDB ("bugtong.db");
				// Adds 5 to both the total and the remaining points, then marks the riddle
				// 'Deactive' with its finish time.
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+ profile_id +"");
				
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB ();
				
				chkBgtNum();
				
				Invoke("anim1",1);
				
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// audio_wrong lets the sound play once until a tile click or scene change sets it
			// again.
			if(audio_wrong){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start=false;
			
		}
		
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0, 9)!="empty_box" && ltr[1].renderer.material.name.Substring(0, 9)!="empty_box" && ltr[2].renderer.material.name.Substring(0, 9)!="empty_box"){
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt12_ltr_click.counter = 0;
			for(int i =0; i<= 7; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled=true;
						ltr_choices[i].collider.enabled= true;
					}
				}
			}
			// Only slots with their collider on are cleared. Letters revealed by a hint keep
			// theirs.
			for(int i=0; i<= 2; i++){
				if(ltr[i].collider.enabled == true){
					ltr[i].renderer.material = empty_box;
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
		
	}
	/// <summary>
	/// Plays the five coin animations 0.5 s apart, destroying each one before the next starts.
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
		
		// Matches the +5 already written to the database, so the display agrees with the stored
		// total.
		num_coin +=5;
	}
	
	/// <summary>
	/// Saves the time left and the shown coin count when the app is paused.
	/// </summary>
	void OnApplicationPause() {
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB ("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery ("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		
		db.CloseDB ();
	}
	
	
	void OnApplicationQuit() {
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB ("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery ("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		
		db.CloseDB ();
	}
	
	
	/// <summary>
	/// Picks the next riddle and makes sure it has a score row. A new row starts with the current
	/// remaining time.
	/// </summary>
	void sunod(){
		rand ();
		
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB ("bugtong.db");
		
		
		ArrayList inventory1 = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		if(inventory1.Count<1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			
			db.CloseDB ();
		}
		else{
			db.CloseDB ();
		}
		
		
	}
	
	/// <summary>
	/// Rolls until the id is neither this riddle nor one already solved.
	/// </summary>
	void rand(){
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id){
			rand ();
		}
		else{
			dbAccess db = GetComponent<dbAccess>();
			
			db.OpenDB ("bugtong.db");
			
			
			ArrayList inventory1 = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			
			db.CloseDB ();
			if(inventory1.Count>0){
				rand();
			}
		}
	}
	
	/// <summary>
	/// At 50 solved riddles it loads BatoPik. sunod() still runs afterwards.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB ("bugtong.db");
		
		
		ArrayList inventory1 = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		
		db.CloseDB ();
		if(inventory1.Count>= 50){
			Application.LoadLevel("BatoPik");
		}
		sunod ();
	}
}
