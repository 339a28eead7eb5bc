/*
 * Runs puzzle 22 of level 2 with six answer boxes. Start loads the riddle, the answer word, the
 * active profile's coins and the saved timer from bugtong.db. Update ticks the timer and checks
 * the six-letter attempt each frame. On the first correct frame it saves points and status, then
 * chkBgtNum, sunod and rand pick and register a next puzzle. After that the coin animations play,
 * and pause or quit store the timer and coins.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_22 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	private string bugtong1, word1;
	private string ans;
	public TextMesh txtCoins, txtSeconds, txtSec;
	public GameObject correct_bg;
	/// <summary>
	/// Six boxes; the attempt string and the clearing loop both stop at index 5.
	/// </summary>
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id, bugtong_nxt, level;
	/// <summary>
	/// Static timer in seconds, replaced in Start by the value stored in this profile's score row
	/// for puzzle 22.
	/// </summary>
	public static float myTimer = 300;
	private bool timer_start = true;
	private bool anim_start = true;
	public AudioClip narrator, wrong, correct;
	public static bool audio_wrong = true;

	void Start () {
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 2;
		bugtong_id = 22;
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// The list's index 1 is the riddle text (LINE becomes a line break) and index 2 the answer
		// word.
		ArrayList result = db.SingleSelectWhere("level" + level + "_bugtong","*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
		bugtong1 = result[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = result[2].ToString();
		// Coins come from index 3 and the profile id from index 0 of the 'Active' profile.
		result = db.SingleSelectWhere("player_profile","*", "profile_status", "=", "'Active'");
		num_coin = System.Int32.Parse(result[3].ToString());
		profile_id = result[0].ToString();
		result = db.SingleSelectWhereTwo("level" + level + "_score","*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(result[3].ToString());
		db.CloseDB();
		
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		// No "One shot audio" object exists, so no PlayClipAtPoint clip is playing and the volume
		// goes back to 0.5.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		if(timer_start){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = (myTimer).ToString("F0");
			}
			// At zero the timesup scene is requested, and the queries after it still run in this
			// call.
			if(myTimer <= 0){
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = (300) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
				db.CloseDB();
			}
		}
		// The attempt is the first letter of each of the six material names, with 'e' standing in
		// for any empty_box.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1);
		if(ans == word1){
			// Lerp clamps Time.time * 0.005 to 1; at Time.time 50 the factor is 0.25, so each
			// frame covers a quarter of the remaining distance.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.832501e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// Without anim_start the database writes and the Invoke chain would repeat every frame
			// while the word stays correct.
			if(anim_start){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.CloseDB();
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
			if(audio_wrong){
				// All six boxes are filled and the word is still wrong. The wrong sound plays and
				// the click counter resets. Tiles whose letter sits in a player-filled box show
				// again, and those boxes are emptied; hint-filled boxes, whose collider is off,
				// stay.
				if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&  ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box"){
					AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
					bgt2_22_ltr_click.counter = 0;
					for(int x = 0; x <= 7; x++){
						for(int s = 0; s <= ltr.Length - 1; s++) {
							if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
								ltr_choices[x].renderer.enabled = true;
								ltr_choices[x].collider.enabled = true;
							}
						}
					}
					for(int j = 0; j <= 5; j++){
						if(ltr[j].collider.enabled){
							ltr[j].renderer.material = empty_box;
						}
					}
				}
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}
	/// <summary>
	/// Each step waits 0.5 s, so the sixth step adds 5 coins 3.5 s after the correct answer.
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
	/// Stores the timer and the coin text that Update refreshes from num_coin.
	/// </summary>
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB();
	}
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB();
	}
	/// <summary>
	/// After rand sets bugtong_nxt, an 'Active' row with the current timer is inserted only when
	/// none exists for the user.
	/// </summary>
	void sunod(){
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList result0 = db.SingleSelectWhereTwo("level" + level + "_score","*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
		if(result0.Count < 1){
			db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + (myTimer).ToString("F0") + "', 'Active')");
			db.CloseDB();
			return;
		}else{
			db.CloseDB();
			return;
		}
	}
	void rand(){
		// Ids from 1 to bgtLast - 1 are drawn; a draw of 22, or of a puzzle already 'Deactive' for
		// the user, is drawn again.
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id){
			rand();
		}else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList result0 = db.SingleSelectWhereThree("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(), "score" + level + "_status","=","'Deactive'", "bugtong" + level + "_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if(result0.Count > 0){
				rand();
			}
		}
	}
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList result0 = db.SingleSelectWhereTwo("level" + level + "_score","*","profile_id","=",profile_check.user_id.ToString(), "score" + level + "_status","=","'Deactive'");
		db.CloseDB();
		// Fifty or more solved puzzles load FindTheDiff; sunod still runs next.
		if(result0.Count >= 50){
			Application.LoadLevel("FindTheDiff");
		}
		sunod();
	}
}
