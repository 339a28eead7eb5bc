/*
 * Runs the level 2, riddle 9 screen, laid out like bgt2_8 but with six answer slots. Start loads
 * the riddle, the Active profile and this riddle's saved time. Update ticks the timer and joins
 * the first letters of the slot materials to compare with the stored word. Solving records the
 * score, queues the next riddle through sunod, rand and chkBgtNum, and plays the coin chain. A
 * full wrong answer sends unlocked letters back. The static members are read by the bgt2_9 helper
 * scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt2_9 : MonoBehaviour {

	public TextMesh txtBugtong1;
	public Material empty_box;
	private string bugtong1;
	private string word1;
	private string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	/// <summary>
	/// Six slots, so the answer word must have six letters to match.
	/// </summary>
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	/// <summary>
	/// Eight letter choices, matching the 0 to 7 loop in Update.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject[8];
	public GameObject correct_bg;
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	public static float myTimer = 300f;
	/// <summary>
	/// Guards the correct sound and the wrong check. Because it is static, it keeps its value into
	/// the next scene unless something resets it.
	/// </summary>
	public static bool audio_wrong = true;
	/// <summary>
	/// timer_start freezes the countdown once solved; anim_start limits the database writes and
	/// coin animation to one run.
	/// </summary>
	private bool timer_start = true;
	private bool anim_start = true;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	void Start () {
		Screen.SetResolution(480, 800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 2;

		// saan mang level bgt_id = bgt_id number nung level
		bugtong_id = 9;

		if (profile_check.narr_audio) {
			AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position);
		}
		
		dbAccess dbScript = GetComponent<dbAccess>();
		dbScript.OpenDB("bugtong.db");
		// Row field 1 holds the riddle text, where LINE becomes a newline; field 2 holds the
		// answer.
		ArrayList list = dbScript.SingleSelectWhere("level" + level + "_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		bugtong1 = list[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = list[2].ToString();

		list = dbScript.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin= int.Parse(list[3].ToString());
		profile_id = list[0].ToString();
		
		// Needs an existing score row for this profile and riddle; its field 3 is the remaining
		// time.
		list = dbScript.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		myTimer = float.Parse(list[3].ToString());
		
		dbScript.CloseDB();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		txtCoins.text = num_coin.ToString();
		
		// The one-shot object exists only while a PlayClipAtPoint sound plays.
		if(!GameObject.Find("One shot audio")){
			audio.volume=0.5f;
		}	

		if (timer_start) {
			if(myTimer > 0){ 
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			if(myTimer <= 0) {
				Application.LoadLevel("timesup");
				dbAccess dbScript = GetComponent<dbAccess>();
				dbScript.OpenDB("bugtong.db");
				// On timeout, stores 300 seconds for this riddle.
				dbScript.BasicQuery("update level"+level+"_score set score"+level+"_time = (300) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")"); 
				dbScript.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = "+profile_id);
				dbScript.CloseDB();
			}
		}

		// Example: slots d, a, g, a, empty_box, empty_box give dagaee, which can only match a word
		// spelled that way.
		ans = ltr[0].renderer.material.name.Substring(0,1)+
			ltr[1].renderer.material.name.Substring(0,1)+
			ltr[2].renderer.material.name.Substring(0,1)+
			ltr[3].renderer.material.name.Substring(0,1)+
			ltr[4].renderer.material.name.Substring(0,1)+
			ltr[5].renderer.material.name.Substring(0,1)
		;
		
		if (ans == word1) {
			// The Lerp factor grows with total play time and is clamped at 1. At Time.time 100,
			// the panel covers half the remaining gap each frame.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-0.0000004832504F, -0.0000006589573F, -0.5258341F), Time.time * 0.005F);

			timer_start = false;

			// One-time scoring: +5 to total and remaining points, remaining seconds saved, status
			// Deactive. chkBgtNum then selects the next riddle.
			if(anim_start)
			{
				dbAccess dbScript = GetComponent<dbAccess>();
				dbScript.OpenDB("bugtong.db");
				dbScript.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				dbScript.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")
				                    +", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				dbScript.CloseDB();
				chkBgtNum();
				Invoke("anim1",1);
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			
			// Turning audio_wrong off also blocks the else branch below on later frames.
			if (audio_wrong) {
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);
				audio_wrong = false;
			}

			anim_start = false;
		}
		else if (audio_wrong == true) {
			if (ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
			    ltr[1].renderer.material.name.Substring(0,9) != "empty_box" &&
			    ltr[2].renderer.material.name.Substring(0,9) != "empty_box" &&
			    ltr[3].renderer.material.name.Substring(0,9) != "empty_box" &&
			    ltr[4].renderer.material.name.Substring(0,9) != "empty_box" &&
			    ltr[5].renderer.material.name.Substring(0,9) != "empty_box" ) {
				AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
				bgt2_9_ltr_click.counter = 0;
				// Slots with their collider off keep their letter. For each other slot, all
				// choices sharing its first letter reappear.
				for (int ctr=0; ctr<=7; ctr++) {
					for (int s = 0; s <= ltr.Length - 1; s++) {
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[ctr].renderer.material.name.Substring(0,1)) {
							ltr_choices[ctr].renderer.enabled = true;
							ltr_choices[ctr].collider.enabled = true;
						}
					}
				}
				// Clearing the unlocked slots means the wrong sound waits until all six are
				// refilled.
				for (int i=0; i<=5; i++) {
					if (ltr[i].collider.enabled == true) {
						ltr[i].renderer.material = empty_box;
					}
				}
			}
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}

	void anim1() {
		coins[0].animation.Play();
		Invoke("anim2",0.5f);
	}
	
	void anim2() {
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",0.5f);
	}
	
	void anim3() {
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",0.5f);
	}
	
	void anim4() {
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",0.5f);
	}
	
	void anim5() {
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",0.5f);
	}
	
	/// <summary>
	/// Adds the same 5 coins the database got in the scoring block.
	/// </summary>
	void anim6() {
		Destroy(coins[4]);
		num_coin = num_coin + 5;
	}

	/// <summary>
	/// Coins are saved from txtCoins.text, which Update sets from num_coin every frame.
	/// </summary>
	void OnApplicationPause () {
		dbAccess dbscript = GetComponent<dbAccess>();
		dbscript.OpenDB("bugtong.db");
		dbscript.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		dbscript.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		dbscript.CloseDB();
	}
	
	void OnApplicationQuit () {
		dbAccess dbscript = GetComponent<dbAccess>();
		dbscript.OpenDB("bugtong.db");
		dbscript.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		dbscript.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		dbscript.CloseDB();
	}


	/// <summary>
	/// Inserts a score row for the chosen next riddle only when none exists, carrying over the time
	/// left.
	/// </summary>
	void sunod() {
		rand();
		dbAccess dbscript = GetComponent<dbAccess>();
		dbscript.OpenDB("bugtong.db");
		ArrayList query_level = dbscript.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString()
		                                                      ,"bugtong"+level+"_id","=",bugtong_nxt.ToString());

		if(query_level.Count < 1) {
			dbscript.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level
			                    +"_time,score"+level+"_status)"+"values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			dbscript.CloseDB();
		}
		else {
			dbscript.CloseDB();
		}
	}
	
	/// <summary>
	/// Draws from 1 to bgtLast minus 1 and calls itself again for the current riddle or one this
	/// profile already solved.
	/// </summary>
	void rand() {
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id) {
			rand();
		}
		else {
			dbAccess dbscript = GetComponent<dbAccess>();
			dbscript.OpenDB("bugtong.db");
			ArrayList query_level = dbscript.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString()
			                                                        ,"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","="
			                                                        ,bugtong_nxt.ToString());
			dbscript.CloseDB();
			
			if(query_level.Count > 0) {
				rand();
			}
		}
	}

	void chkBgtNum() {
		dbAccess dbscript = GetComponent<dbAccess>();
		dbscript.OpenDB("bugtong.db");

		ArrayList query_bgt = dbscript.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString()
		                                                    ,"score"+level+"_status","=","'Deactive'");
		dbscript.CloseDB();

		// At 50 solved riddles the FindTheDiff scene loads; the next riddle is still prepared.
		if (query_bgt.Count >= 50) {
			Application.LoadLevel("FindTheDiff");
		}

		sunod();
	}
}
