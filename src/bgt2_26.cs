/*
 * Runs one riddle scene. Start reads the riddle, its answer, the active profile's coins and the
 * saved timer from bugtong.db. Update counts down, spells the current answer from the first letter
 * of each slot's material and compares it with the answer. A correct answer awards points once,
 * marks the riddle Deactive, gets the next riddle ready and plays a chain of coin animations. A
 * full wrong answer plays a sound and sends the letters the player placed back to the choices.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;
using System;
public class bgt2_26 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	private string bugtong1, word1, ans;
	public TextMesh txtCoins, txtSeconds, txtSec;
	public GameObject correct_bg;
	private bool timer_start = true;
	/// <summary>
	/// Guards the one-time database award and next-riddle setup, because Update keeps matching the
	/// answer on every frame after it is solved.
	/// </summary>
	private bool anim_start = true;
	public static string profile_id;
	public GameObject[] ltr = new GameObject[7];
	public static float myTimer = 300f;
	public static int num_coin, bugtong_id, bugtong_nxt;
	/// <summary>
	/// While true, the next correct or wrong sound may play. The correct branch sets it to false;
	/// removing a letter and pressing next set it to true again.
	/// </summary>
	public static bool audio_wrong = true;
	public static int level;
	public GameObject[] coins = new GameObject[5]; 
	public ParticleSystem[] conf = new ParticleSystem[3];
	public AudioClip narrator, wrong, correct;
	public GameObject[] ltr_choices = new GameObject[8];
	// Use this for initialization
	void Start () {
		Screen.SetResolution(480,800, true);	
	
		txtCoins.renderer.material.color = Color.black;
		
		txtSeconds.renderer.material.color = Color.black;
		
		txtSec.renderer.material.color = Color.black;
		
		level = 2;
		bugtong_id = 26;
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");	

		ArrayList data = db.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());

		// Column 1 holds the riddle text, where the marker LINE stands for a line break. Column 2
		// holds the answer word.
		bugtong1 = data[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");

		
		word1 = data[2].ToString();
		

		// Only the first Active profile row is used: column 3 holds the remaining coins and column
		// 0 holds the profile id used in every later update.
		ArrayList data2 = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'"+"Active"+"'");
		num_coin = int.Parse(data2[3].ToString());	
		profile_id = data2[0].ToString();
		
		ArrayList data3 = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id,"bugtong"+level+"_id", "=", bugtong_id.ToString());

			// Column 3 of this player's score row is the saved time left, so the countdown picks
			// up where it was.
			myTimer = float.Parse(data3[3].ToString());
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
	txtCoins.text = num_coin.ToString();		
		if(GameObject.Find("One shot audio") == false){
			audio.volume = 0.5f;
		}
		if(timer_start){
		if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
		if(myTimer <= 0){
			Application.LoadLevel("timesup");
			dbAccess db = GetComponent<dbAccess>();
		
			db.OpenDB("bugtong.db");	
			
			db.BasicQuery ("update level"+level+"_score set "+
					           "score"+level+"_time = ("+300+") "+
					           "where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
			db.BasicQuery("update player_profile set profile_remain_points = levelscore1 "+
				           "where profile_id = "+profile_id);
			db.CloseDB();
			}
		}
		// Empty slots add the letter e from empty_box. A match therefore needs a seven-letter
		// answer word and all seven slots holding its letters in order.
		ans = ltr[0].renderer.material.name.Substring(0, 1)+
			ltr[1].renderer.material.name.Substring(0, 1)+
			ltr[2].renderer.material.name.Substring(0, 1)+
			ltr[3].renderer.material.name.Substring(0, 1)+
			ltr[4].renderer.material.name.Substring(0, 1)+
			ltr[5].renderer.material.name.Substring(0, 1)+
			ltr[6].renderer.material.name.Substring(0, 1);
	if(ans == word1){
			// Time.time keeps growing, so the interpolation factor rises past 1 at about 200
			// seconds, and Lerp then places the panel exactly at its target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.0000004832508f, -6.589573E-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
	if(anim_start){
			dbAccess db = GetComponent<dbAccess>();
		
			db.OpenDB("bugtong.db");	
		
			// The 5 points are stored at once, while anim6 later adds the same 5 to num_coin, so
			// the on-screen count catches up after the coin animation.
			db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) "+ 
					"where profile_id = "+ profile_id + "");
			
			db.BasicQuery ("update level"+level+"_score set "+
					           "score"+level+"_time = "+myTimer.ToString("F0")+", "+
					           "score"+level+"_status = 'Deactive' "+
					           "where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
			db.CloseDB();

			// chkBgtNum also calls sunod, so the next riddle is chosen and given a score row
			// before the next button is pressed.
			chkBgtNum();
			Invoke("anim1", 1f);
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
	else if(audio_wrong == true &&
		ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" &&
		ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" &&
		ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" &&
		ltr[3].renderer.material.name.Substring(0, 9) != "empty_box" &&
		ltr[4].renderer.material.name.Substring(0, 9) != "empty_box" &&
		ltr[5].renderer.material.name.Substring(0, 9) != "empty_box" &&
		ltr[6].renderer.material.name.Substring(0, 9) != "empty_box" ){
			// Runs once per full wrong answer: clearing the slots below makes the condition false
			// on the next frame.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt2_26_ltr_click.counter = 0;
			// A slot with an enabled collider was filled by the player, while hint-filled slots
			// keep their collider off and are left alone. Each choice whose first letter matches
			// such a slot is shown again.
			for(int y=0; y <= 7; y++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[y].renderer.material.name.Substring(0,1)) {
						ltr_choices[y].renderer.enabled = true;
						ltr_choices[y].collider.enabled = true;
					}
				}
			}
			for(int i=0; i <= 6; i++){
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
	/// anim1 to anim6 run one after another through Invoke at 0.5 second steps. Each one destroys
	/// the previous coin and plays the next, so all five coins entries are needed.
	/// </summary>
	void anim1(){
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
		num_coin += 5;
	}
	/// <summary>
	/// Pause and quit both save the time left and take the coin count from txtCoins.text, which
	/// Update copies from num_coin each frame.
	/// </summary>
	void OnApplicationPause() {
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");	

		db.BasicQuery ("update level"+level+"_score set "+
				           "score"+level+"_time = '"+myTimer.ToString("F0")+"' "+
				           "where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);

		db.CloseDB();
  	}
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");	

		db.BasicQuery ("update level"+level+"_score set "+
				           "score"+level+"_time = '"+myTimer.ToString("F0")+"' "+
				           "where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);

		db.CloseDB();
	}
	 
	void sunod(){
		rand();
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");	
		
		
		// A row for the next riddle is inserted only if this player has none, with Active status
		// and the current time left.
		ArrayList data2 = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),"bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		if(data2.Count < 1)
		{
			db.BasicQuery ("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+
			           profile_check.user_id + ", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		}
		else{
			db.CloseDB();
		}
	}
	
	/// <summary>
	/// Draws again recursively until the id differs from this riddle and has no Deactive row for
	/// this player.
	/// </summary>
	void rand(){
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id){
			rand();
		}
		else{
			dbAccess db = GetComponent<dbAccess>();
			
			db.OpenDB("bugtong.db");	

			ArrayList data3 = db.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),"score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString());

			db.CloseDB();
			
			if(data3.Count > 0){
				rand();
			}
		}
	}
	
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");	
		
		ArrayList data = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),"score"+level+"_status", "=", "'Deactive'");
		db.CloseDB();
		
		// At 50 or more Deactive rows, the FindTheDiff scene is requested, and sunod still runs
		// afterward.
		if(data.Count >= 50){
			Application.LoadLevel("FindTheDiff");
		}
			sunod();
	}
}
