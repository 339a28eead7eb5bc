/*
 * Runs one fill-in-the-word puzzle. Start reads several things from bugtong.db: the riddle text,
 * the answer word, the active profile's coins and this puzzle's saved timer. Update counts the
 * timer down and builds an attempt from the seven answer boxes every frame. The companion tile,
 * hint and box scripts only swap box materials and set the static fields here, so the attempt
 * comes from material names alone. A correct answer writes the score once and registers a next
 * puzzle through chkBgtNum, sunod and rand, then starts the coin animation chain.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_21 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	private string bugtong1, word1;
	private string ans;
	public TextMesh txtCoins, txtSeconds, txtSec;
	public GameObject correct_bg;
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id, bugtong_nxt, level;
	/// <summary>
	/// Seconds left; static so bgt2_21_skip can copy it into the next puzzle's score row, and Start
	/// replaces it with the stored value.
	/// </summary>
	public static float myTimer = 300;
	private bool timer_start = true;
	private bool anim_start = true;
	public AudioClip narrator, wrong, correct;
	/// <summary>
	/// Static; bgt2_21_ltr_retrieve and bgt2_21_susunod set it back to true, and only while it is
	/// true can the correct sound play or a full wrong board be handled.
	/// </summary>
	public static bool audio_wrong = true;

	void Start () {
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 2;
		bugtong_id = 21;
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// Index 1 of the returned list is shown as the riddle, with each LINE turned into a line
		// break, and index 2 is the word the attempt must equal.
		ArrayList result = db.SingleSelectWhere("level" + level + "_bugtong","*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
		bugtong1 = result[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = result[2].ToString();
		// The profile with status 'Active' gives the id (index 0) and the coin count (index 3)
		// used by the score and points queries in this class.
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
		// PlayClipAtPoint makes a temporary object named "One shot audio"; while none exists, this
		// source's volume is set back to 0.5.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		if(timer_start){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = (myTimer).ToString("F0");
			}
			// Time is up: the statements after the LoadLevel call still run, storing 300 as this
			// puzzle's time before the scene changes.
			if(myTimer <= 0){
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = (300) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
				db.CloseDB();
			}
		}
		// Each box gives the first letter of its material name; an unfilled box gives the 'e' of
		// empty_box, so an incomplete board rarely equals the word.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1) + ltr[6].renderer.material.name.Substring(0,1);
		if(ans == word1){
			// The blend factor Time.time * 0.005 is clamped to 1 by Lerp, so at Time.time 100 each
			// frame closes half the remaining gap, and from 200 seconds on the background jumps
			// straight to its target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.832501e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// This branch can run on every later frame, so anim_start keeps the point writes, the
			// next-puzzle pick and the coin chain to the first correct frame.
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
				// Only when all seven boxes are filled and the word is still wrong: play the wrong
				// sound, show the placed tiles again and empty every box the player filled. Boxes
				// with their collider off were filled by a hint and are kept.
				if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&  ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box" && ltr[6].renderer.material.name.Substring(0,9) != "empty_box"){
					AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
					bgt2_21_ltr_click.counter = 0;
					for(int x = 0; x <= 7; x++){
						for(int s = 0; s <= ltr.Length - 1; s++) {
							if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
								ltr_choices[x].renderer.enabled = true;
								ltr_choices[x].collider.enabled = true;
							}
						}
					}
					for(int j = 0; j <= 6; j++){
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
	/// anim1 to anim6 chain through Invoke at 0.5 s steps, each destroying the previous coin and
	/// playing the next; anim6 runs 3.5 s after the answer and adds the 5 coins already saved.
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
	/// Saves the timer and the coin text, which Update copies from num_coin each frame.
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
	/// Chooses the next puzzle through rand, then gives it an 'Active' score row holding the
	/// current timer, unless the user already has a row for it.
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
		// Integer Random.Range leaves out its upper bound, so ids run from 1 to bgtLast - 1; a
		// pick equal to this puzzle, or already 'Deactive' for the user, is drawn again.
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
		// With 50 or more 'Deactive' rows the FindTheDiff scene is loaded, but sunod is still
		// called afterwards.
		if(result0.Count >= 50){
			Application.LoadLevel("FindTheDiff");
		}
		sunod();
	}
}
