/*
 * Runs one riddle scene in which the player spells a five-letter answer with letter tiles against
 * a countdown. Start loads the riddle text, answer, coin balance, profile id and saved timer from
 * SQLite. Each frame, Update counts down, rebuilds the guess from the first character of each
 * slot's material name, and then either rewards a match or clears a full wrong row. Helper
 * behaviours fill and empty slots, buy hints with coins, skip to a random unsolved riddle or load
 * the preselected next one. They share state through static fields of bgt3_15.
 */
using UnityEngine;
using System.Collections;
using System;
using Mono.Data.SqliteClient;

public class bgt3_15 : MonoBehaviour
{
	public TextMesh txtBugtong1;
	public Material empty_box;

	private string bugtong1;
	private string word1;

	/// <summary>
	/// Column 0 of the active profile row, spliced into SQL here and in both hint classes.
	/// </summary>
	public static string profile_id;
	
	private string ans;
	
	private bool timer_start = true;
	/// <summary>
	/// Keeps the reward writes, next-riddle choice and coin animation to one run, since the match
	/// branch repeats every frame.
	/// </summary>
	private bool anim_start = true;
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	
	public TextMesh txtSec;
	public GameObject correct_bg;

	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins = new GameObject[5]; 

	public ParticleSystem[] conf = new ParticleSystem[3];

	public static int num_coin;
	/// <summary>
	/// The wrong-answer reset indexes these directly as 0 to 7.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];

	public static int bugtong_id; 
	/// <summary>
	/// Chosen by rand during the reward step and loaded by bgt3_15_susunod.
	/// </summary>
	public static int bugtong_nxt;
	
	public static int level;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	/// <summary>
	/// Replaced in Start by the stored time for this riddle; skip copies it into the row of the
	/// riddle it jumps to.
	/// </summary>
	public static float myTimer = 250.0f;
	/// <summary>
	/// While true, Update may play the correct sound once or reset a full wrong row. It is cleared
	/// after a match and set again when a slot is emptied or the next button is pressed.
	/// </summary>
	public static bool audio_wrong = true;
	
	void Start () {
		Screen.SetResolution(480, 800, true);
		level = 3;
		bugtong_id = 15;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess dba = GetComponent<dbAccess> ();
		dba.OpenDB ("bugtong.db");
		// Read by position: index 1 is the riddle text, whose "LINE" markers become line breaks,
		// and index 2 is the answer compared in Update.
		ArrayList selectBugtong = dba.SingleSelectWhere ("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString ());
		bugtong1 = selectBugtong [1].ToString ();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = selectBugtong [2].ToString ();
		// From the profile whose status is 'Active': index 3 is the coin balance, index 0 the
		// profile id.
		ArrayList selectRemainPoints = dba.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(selectRemainPoints [3].ToString ());
		profile_id = selectRemainPoints [0].ToString ();
		// Index 3 of this user's score row restores the countdown, so the row must exist before
		// the scene starts; skip and sunod insert rows for the riddles they pick.
		ArrayList selectBugtongScore = dba.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id","=",bugtong_id.ToString ());
		myTimer = float.Parse(selectBugtongScore[3].ToString());
		dba.CloseDB ();
	}
		
	void Update ()
	{
		txtCoins.text = num_coin.ToString();
		// PlayClipAtPoint creates temporary objects named "One shot audio"; while none exists, the
		// scene's own source is set to half volume.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		
		if(timer_start == true){
			if(myTimer >0.0f){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			// The rest of this block still runs in the same call: it stores 250 as the time and
			// sets profile_remain_points from levelscore2.
			if(myTimer <= 0.0){
				Application.LoadLevel("timesup");
				dbAccess dba = GetComponent<dbAccess> ();

				dba.OpenDB ("bugtong.db");
				dba.BasicQuery ( "update level"+level+"_score set score"+level+"_time = (250) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				dba.BasicQuery ( "update player_profile set profile_remain_points = levelscore2 where profile_id = "+profile_id);
				dba.CloseDB ();
            }
		}
		
		// Slot materials "b...", "a...", "h...", "a...", "y..." give "bahay"; an empty slot
		// contributes the "e" of "empty_box".
		ans = ltr[0].renderer.material.name.Substring(0,1) +
			  ltr[1].renderer.material.name.Substring(0,1) +
			  ltr[2].renderer.material.name.Substring(0,1) +
			  ltr[3].renderer.material.name.Substring(0,1) +
			  ltr[4].renderer.material.name.Substring(0,1);
		
		if(ans == word1){
			// Each frame the banner moves Time.time*0.005 of its remaining distance, e.g. 5% at 10
			// seconds; once that factor reaches 1, Lerp snaps it to the target.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-.5258341f), Time.time*0.005f);
			timer_start = false;
						
			if(anim_start == true){
				dbAccess dba = GetComponent<dbAccess> ();
				dba.OpenDB ("bugtong.db");
				// Adds 5 to both totals; anim6 later adds the same 5 to num_coin, so the display
				// matches.
				dba.BasicQuery ( "update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id + String.Empty);
				// The 'Deactive' status is what rand and the skip classes treat as solved.
				dba.BasicQuery ( "update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				dba.CloseDB ();
				chkBgtNum();
				
				// The chain plays coins 0 to 4 half a second apart, ending with anim6 3.5 seconds
				// after the match.
				Invoke("anim1", 1.0f);		
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// Clearing audio_wrong means the correct sound plays once and the wrong-row branch
			// below stays off.
			if(audio_wrong == true){
				audio.Stop();	
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			
			anim_start = false;
		} else if(audio_wrong == true){
			// Only a row with no empty slot counts as a wrong guess; a partly filled row is left
			// alone.
			if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" 
			   && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box"
			   && ltr[4].renderer.material.name.Substring(0,9) != "empty_box"){
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				bgt3_15_ltr_click.counter = 0;
				// Only slots whose collider is enabled are undone; bgt3_15_hint_add disables it on
				// hint-filled slots, so revealed letters stay. A choice tile comes back when its
				// material's first character matches such a slot.
				for(int i = 0; i <= 7; i++){
					for(int s = 0; s <= ltr.Length - 1; s++) {
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					}
				}

				// Emptying the unlocked slots makes the row no longer full, so this branch does
				// not fire again next frame.
				for(int i = 0; i <= 4; i++){
					if(ltr[i].collider.enabled == true){
						ltr[i].renderer.material = empty_box;
					}
				
				}
			}
		}		
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// Each later step destroys the previous coin and plays the next one.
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
		// Brings the in-memory balance up by the 5 already written in the reward step.
		num_coin = num_coin +5;
	}

	/// <summary>
	/// Saves the timer in whole seconds, plus the coins shown in txtCoins, which Update refreshes
	/// from num_coin every frame.
	/// </summary>
	void OnApplicationPause(){
			dbAccess dba = GetComponent<dbAccess> ();
			dba.OpenDB ("bugtong.db");
		dba.BasicQuery ( "update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");	
			dba.BasicQuery ( "update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
			dba.CloseDB ();
	}
	
	/// <summary>
	/// The same writes as on pause, so a quit keeps the timer and coins.
	/// </summary>
	void OnApplicationQuit(){
			dbAccess dba = GetComponent<dbAccess> ();
			dba.OpenDB ("bugtong.db");
		dba.BasicQuery ( "update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");	
			dba.BasicQuery ( "update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
			dba.CloseDB ();
	}
	
	/// <summary>
	/// Inserts an 'Active' row for the riddle rand picked, carrying the current timer, unless this
	/// user already has a row for it.
	/// </summary>
	private void sunod(){
		rand ();
		dbAccess dba = GetComponent<dbAccess> ();
		dba.OpenDB ("bugtong.db");
		ArrayList selectBugtong2 = dba.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());	
		if(selectBugtong2.Count < 1 ){				
			dba.BasicQuery ( "insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			dba.CloseDB ();
		} else {
			dba.CloseDB ();
		}			
	}

	/// <summary>
	/// Recursion repeats until the draw is neither the current riddle nor one with a 'Deactive' row
	/// for this user.
	/// </summary>
	private void rand() {
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		if ( bugtong_nxt == bugtong_id ){
			rand ();	
		} else {
			dbAccess dba = GetComponent<dbAccess> ();
			dba.OpenDB ("bugtong.db");		
			ArrayList solve = dba.SingleSelectWhereThree ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score"+level+"_status","=","'Deactive'", "bugtong"+level+"_id","=",bugtong_nxt.ToString () );	
			dba.CloseDB ();
			if ( solve.Count > 0) {
				rand ();	
			} 
		}
	}	
	
	private void chkBgtNum(){
		dbAccess dba = GetComponent<dbAccess> ();
		dba.OpenDB ("bugtong.db");
		ArrayList solved = dba.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (),"score"+level+"_status","=","'Deactive'");	
		dba.CloseDB ();
		
		// When the result holds 50 or more entries, this loads "ClickTimes"; sunod still runs
		// afterwards in the same call.
		if ( solved.Count >= 50){
			Application.LoadLevel("ClickTimes");
		}
		sunod ();
	}	
}

public class bgt3_15_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
	
	/// <summary>
	/// Records, by slot index, the name of each letter object a hint has revealed.
	/// </summary>
	public static string[] hint = new string[5];
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		
		// A hint costs 4 coins; with fewer, the click does nothing.
		if(bgt3_15.num_coin >= 4){
			for(int i = 0; i <= ltr.Length-1; i++){
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					// Takes the correct letter from ltr_check at the same index. The disabled
					// collider stops the slot from being retrieved or reset, and the source tile
					// is moved to (100, 100, 0).
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100.0f, 100.0f, 0.0f);
					hint[i] = ltr_check[i].gameObject.name;
					// Ends the loop, so one click reveals one letter and charges 4 coins once.
					i = ltr.Length-1;
					
					dbAccess dba = GetComponent<dbAccess> ();
					bgt3_15.num_coin = bgt3_15.num_coin - 4;
					dba.OpenDB ("bugtong.db");
					dba.BasicQuery ( "update player_profile set profile_remain_points = "+bgt3_15.num_coin+" where profile_id = "+bgt3_15.profile_id + String.Empty);
					dba.CloseDB ();
				}
			}
			// Raised whenever the coin check passes, even if no slot was empty.
			bgt3_15_ltr_click.counter++;
		}
	}
}

public class bgt3_15_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[3];
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		
		if(bgt3_15.num_coin >= 4){
			for(int i = 0; i <= ltr_uncheck.Length-1; i++){
				// Hides the first still-visible object in ltr_uncheck and disables its collider so
				// it can no longer be clicked.
				if(ltr_uncheck[i].renderer.enabled == true){
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					i = ltr_uncheck.Length-1;
					
					dbAccess dba = GetComponent<dbAccess> ();
					bgt3_15.num_coin = bgt3_15.num_coin - 4;
					dba.OpenDB ("bugtong.db");
					dba.BasicQuery ( "update player_profile set profile_remain_points = "+bgt3_15.num_coin+" where profile_id = "+bgt3_15.profile_id + String.Empty);
					dba.CloseDB ();
				}
			}
		}
	}
}

public class bgt3_15_ltr_click : MonoBehaviour {
	public static int counter;
	
	private GameObject[] ltr = new GameObject[5];
	
	void Start () {
		ltr[0] = GameObject.Find("ltr1");	
		ltr[1] = GameObject.Find("ltr2");	
		ltr[2] = GameObject.Find("ltr3");	
		ltr[3] = GameObject.Find("ltr4");	
		ltr[4] = GameObject.Find("ltr5");	
	}
	
	void Update () {

	}
	
	void OnMouseUp(){
		for(int i = 0; i <= ltr.Length-1; i++){
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[i].renderer.material  = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Ends the loop after the first empty slot, counting from ltr1.
				i = ltr.Length-1;
			}
		}
		
		// Capped at 4 here; bgt3_15.Update resets it to 0 after a wrong row.
		if(counter < 4)
		counter++;
		
		Debug.Log(counter.ToString());
	}
}

public class bgt3_15_ltr_retrieve: MonoBehaviour{
	public Material emptybox;

	private string obj_mat;
	void Start () {
	}
	
	void Update () {	
	}

	void OnMouseDown(){
		// OnMouseDown needs an enabled collider, so slots filled by a hint never reach this
		// handler.
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){	
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;

			gameObject.renderer.material =  emptybox;
			
			// Lets bgt3_15.Update check the row again once it is refilled.
			bgt3_15.audio_wrong = true;
		}
	}
}

public class bgt3_15_skip : MonoBehaviour{
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id = 0;	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		skip();
	}
	
	private void skip() {
		// Ids run from 1 to bgtLast - 1, because the int Random.Range excludes its upper bound.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);

		dbAccess dba = GetComponent<dbAccess> ();
		dba.OpenDB ("bugtong.db");

		ArrayList solve = dba.SingleSelectWhereThree ("level"+bgt3_15.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score"+bgt3_15.level+"_status","=","'Deactive'", "bugtong"+bgt3_15.level+"_id","=",bugtong_id.ToString () );	
		
		// Redraws while the draw is the current riddle or already solved, closing the database
		// before each retry.
		if ( bugtong_id == bgt3_15.bugtong_id ){
			dba.CloseDB ();
			skip ();	
			
		} else if ( solve.Count > 0) {
			dba.CloseDB ();
			skip ();

		} else {

			// Replaces the current riddle's score row with an 'Active' row for the new id,
			// carrying the remaining seconds.
			dba.BasicQuery ( "delete from level"+bgt3_15.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_15.level+"_id = "+bgt3_15.bugtong_id+")");
			dba.BasicQuery ( "insert into level"+bgt3_15.level+"_score(profile_id,bugtong"+bgt3_15.level+"_id,score"+bgt3_15.level+"_time,score"+bgt3_15.level+"_status)"+
			                "values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_15.myTimer.ToString("F0")+"', 'Active')");
			dba.CloseDB ();
			
			// For example, level 3 and id 7 load "lvl3_bugtong7".
			Application.LoadLevel ("lvl"+bgt3_15.level+"_bugtong"+bugtong_id);
		}
	}
}

public class bgt3_15_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id = 0;	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		
		bgt3_15.audio_wrong = true;
		// Loads the riddle rand chose when this one was solved.
		Application.LoadLevel ("lvl"+bgt3_15.level+"_bugtong"+bgt3_15.bugtong_nxt);
	}
}
