/*
 * Runs one five-letter puzzle screen. Start loads the puzzle text and answer word, the active
 * profile's coins and id, and the saved remaining time from the database. Each frame, Update
 * counts the timer down, builds the answer from the five slots and compares it with the word. A
 * match awards points, picks and registers the next puzzle through chkBgtNum, sunod and rand, and
 * starts a chain of coin animations. A full but wrong row sends unlocked letters back to the
 * choices. The click, hint, skip and next scripts share the public statics, and pausing or
 * quitting saves the time and coins.
 */
using UnityEngine;
using System.Collections;

public class bgt2_20 : MonoBehaviour {
	/// <summary>
	/// The five answer slots; a slot's letter is the first character of its material name, and an
	/// unfilled slot carries a material whose name starts with "empty_box".
	/// </summary>
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5];
	/// <summary>
	/// Eight letter tiles; after a wrong full answer, the tiles whose letter matches an unlocked
	/// slot are shown and made clickable again.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public Material empty_box;
	public TextMesh txtBugtong1;
	string bugtong1;
	string word1;
	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	/// <summary>
	/// Seconds left; Start overwrites it with the saved value, and the skip script reads it when it
	/// stores the time for another puzzle.
	/// </summary>
	public static float myTimer = 300;
	private bool timer_start = true;
	private bool anim_start = true;
	/// <summary>
	/// While true, the correct sound may play and the wrong-answer check may run; it goes false
	/// after the correct sound, and the retrieve and next scripts set it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	
	void Start () {
		Screen.SetResolution(480,800,true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color= Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 2;
		bugtong_id = 20;
		if(profile_check.narr_audio){	
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		// Reads the row of table "level2_bugtong" whose "bugtong2_id" is 20; column 1 is the
		// puzzle text with "LINE" marking line breaks, and column 2 is the answer word.
		ArrayList dbArray = db.SingleSelectWhere(("level" + level + "_bugtong"), "*", ("bugtong" + level +"_id"), "=", bugtong_id.ToString());
		bugtong1 = dbArray[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = dbArray[2].ToString();
		// Takes the first active profile row: column 3 is the coin count and column 0 the profile
		// id.
		dbArray = db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(dbArray[3].ToString());
		profile_id = dbArray[0].ToString();
		// Column 3 of this profile's score row for this puzzle holds the remaining time saved
		// earlier.
		dbArray = db.SingleSelectWhereTwo(("level" + level + "_score"), "*", "profile_id", "=", profile_id, ("bugtong" + level + "_id"), "=", bugtong_id.ToString());
		myTimer = float.Parse(dbArray[3].ToString());
		db.CloseDB ();
	}
	
	void Update () {
		txtCoins.text = num_coin.ToString();
		// The implicit bool of a GameObject is false when Find returns null, so music drops to
		// half volume once no temporary "One shot audio" object from PlayClipAtPoint exists.
		if(GameObject.Find("One shot audio") == false){
			audio.volume = 0.5f;
		}
		if(timer_start == true){
			if (myTimer> 0) 
			{ 
				myTimer -= Time.deltaTime; 
				// "F0" rounds, so 12.6 seconds shows as "13".
				txtSeconds.text = myTimer.ToString("F0");
			} 
	
			// When time runs out, the timesup scene is loaded, the stored time resets to 300, and
			// the remaining points are set from the levelscore1 column.
			if (myTimer<= 0) 
			{ 
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB ("bugtong.db");
				db.BasicQuery("update level" + level + "_score set score" + level + "_time = (300) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
				db.CloseDB ();
			} 
		}
		// Letters "a","b","c","d","e" in the slots give "abcde"; an empty slot adds "e" from
		// "empty_box", so a partly filled row can only match a word with an "e" in that position.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1);
		if(ans == word1){
			// The lerp factor grows with total run time: at Time.time 40 it is 0.2 per frame, and
			// from 200 seconds on it is at least 1, so the panel jumps straight to its target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325E-07f, -6.589573E-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// This branch repeats every frame after a match, so anim_start limits the database
			// award, the next-puzzle setup and the animation to the first frame.
			if(anim_start == true){
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB ("bugtong.db");
				// Adds 5 to both point totals, stores the rounded time, and marks this puzzle
				// 'Deactive'; rand, skip and chkBgtNum treat 'Deactive' rows as solved.
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db.BasicQuery ("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.CloseDB ();
				// Chooses and registers the next puzzle now, so the next button has a bugtong_nxt
				// to load; it may also switch to FindTheDiff.
				chkBgtNum();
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
		}else if((audio_wrong == true) && (ltr[0].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[1].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[2].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[3].renderer.material.name.Substring(0,9) != "empty_box") && (ltr[4].renderer.material.name.Substring(0,9) != "empty_box")){
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				bgt2_20_ltr_click.counter = 0;
				// A slot with its collider still enabled was filled by hand; slots filled by a
				// hint have it disabled, so their letters stay and their tiles stay hidden.
				for(int a=0; a<=7; a++){
					for(int s = 0; s <= ltr.Length - 1; s++) {
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[a].renderer.material.name.Substring(0,1)) {
							ltr_choices[a].renderer.enabled = true;
							ltr_choices[a].collider.enabled = true;
						}
					}
				}
				// Clears only the hand-filled slots, so the next frame sees empty slots and does
				// not repeat the wrong sound.
				for(int b=0; b<=4; b++){
					if(ltr[b].collider.enabled == true){
						ltr[b].renderer.material = empty_box;
					}
				}
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel ("main");	
		}
	}
	/// <summary>
	/// Each step plays one coin's animation; the next step follows 0.5 s later and destroys it, so
	/// the five coins take about 2.5 s.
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
		// Brings the on-screen count up by the 5 points already written to the database.
		num_coin = num_coin + 5;
	}
	/// <summary>
	/// Saves the time as quoted text, and the remaining points from txtCoins, which Update copies
	/// from num_coin each frame.
	/// </summary>
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		db.BasicQuery ("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB ();
	}
	
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		db.BasicQuery ("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB ();
	}
	
	/// <summary>
	/// Stores an 'Active' score row for the puzzle chosen by rand, carrying the current remaining
	/// time, unless that profile already has a row for it.
	/// </summary>
	void sunod(){
		rand ();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList dbArray = db.SingleSelectWhereTwo(("level" + level + "_score"), "*", "profile_id", "=", profile_check.user_id.ToString(), ("bugtong" + level + "_id"), "=", bugtong_nxt.ToString());
		if(dbArray.Count < 1){
			db.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB ();
		}else{
			db.CloseDB ();
		}
	}
	void rand(){
		// Both arguments are ints, so the upper bound is excluded: with bgtLast 51 the result is
		// between 1 and 50.
		bugtong_nxt = Random.Range(1,(btnMaglaro_click.bgtLast));
		// Draws again, by recursion, when the pick is the current puzzle or one this profile has
		// already solved.
		if(bugtong_nxt == bugtong_id){
			rand();
		}else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB ("bugtong.db");
			ArrayList dbArray = db.SingleSelectWhereThree(("level" + level + "_score"), "*", "profile_id", "=", profile_check.user_id.ToString(), ("score" + level + "_status"), "=", "'Deactive'", ("bugtong" + level + "_id"), "=", bugtong_nxt.ToString());
			db.CloseDB ();
			if(dbArray.Count > 0){
				rand();
			}
		}
	}
	
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList dbArray = db.SingleSelectWhereTwo(("level" + level + "_score"), "*", "profile_id", "=", profile_check.user_id.ToString(), ("score" + level +"_status"), "=", "'Deactive'");
		db.CloseDB ();
		// With 50 or more solved puzzles the FindTheDiff scene is requested, and sunod still runs
		// afterwards.
		if(dbArray.Count >= 50){
			Application.LoadLevel("FindTheDiff");
		}
		sunod ();
	}
}
