/*
 * Runs level 3, puzzle 4. Start reads the riddle text, the answer word, the active player's coins
 * and the saved remaining time from bugtong.db. Each frame, Update counts the timer down and
 * builds the current answer from the first letter of each of the nine slot materials. A match
 * saves the reward and the time, marks the puzzle 'Deactive', picks the next puzzle and starts a
 * chain of coin animations. A full but wrong board plays the wrong sound and sends unlocked
 * letters back. The static fields are read and written by the helper scripts for this puzzle.
 */
using UnityEngine;
using System.Collections;

public class bgt3_4 : MonoBehaviour {

    public static string profile_id;
	public static int num_coin;
	public static float myTimer = 250f;

	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;

    public TextMesh txtBugtong1;

	private bool timer_start = true;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	private string bugtong1;
	public Material empty_box;
	private string word1,ans;
    public GameObject correct_bg;
	public static bool audio_wrong = true;
	private bool anim_start = true;

	public GameObject[] ltr = new GameObject[9];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem [3];
	public GameObject[] ltr_choices = new GameObject[10];

	void Start()
    {
        Screen.SetResolution(480, 800, true);
		level = 3;
		bugtong_id = 4;
		//narr
		if(profile_check.narr_audio)
		{
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");

		//Bugtong
		ArrayList chkLvl =	db.SingleSelectWhere("level"+level+"_bugtong","*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		// Result columns are read by index: column 1 is the riddle text, with LINE markers turned
		// into newlines, and column 2 is the answer word that Update compares against.
		bugtong1 = chkLvl[1].ToString();
        txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = chkLvl[2].ToString();

		//coin
		chkLvl =	db.SingleSelectWhere("player_profile","*", "profile_status", "=", "'Active'");
		// From the first profile row marked 'Active', column 3 is the coin balance and column 0 is
		// the id used in later updates.
		num_coin = int.Parse(chkLvl[3].ToString());
		profile_id = chkLvl[0].ToString();		

		//time
		chkLvl =	db.SingleSelectWhereTwo("level"+level+"_score","*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		// Column 3 of this puzzle's score row holds the saved seconds, replacing the 250 default.
		myTimer = float.Parse(chkLvl[3].ToString());

		db.CloseDB();
	}

    void Update()
    {
		txtCoins.text = num_coin.ToString();
		// PlayClipAtPoint creates objects named "One shot audio". While none exist, this object's
		// own audio source is set to half volume.
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}

		//timer
		if(timer_start == true)
		{
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				
				txtSeconds.text = myTimer.ToString("F0");
			}
			if(myTimer <= 0)
			{
				// The statements below still run in this call, so the stored time for this puzzle
				// is reset to 250.
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB ("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score" + level + "_time = (250) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.BasicQuery("update player_profile set profile_remain_points = levelscore2 where profile_id = " + profile_id);
				db.CloseDB();
			}
		}
		//timer end

		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) 
			+ ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1) 
				+ ltr[6].renderer.material.name.Substring(0,1) + ltr[7].renderer.material.name.Substring(0,1) + ltr[8].renderer.material.name.Substring(0,1) ;

        if (ans == word1)
        {
            // Lerping from the current position each frame slides the correct panel toward its
            // target. The fraction grows with Time.time and is clamped at 1.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// Because of anim_start, the reward, the next-puzzle choice and the coin chain run
			// only on the first matching frame; clearing timer_start freezes the countdown.
			if(anim_start == true)
			{
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB ("bugtong.db");
				// The stored balance gains 5 at once, while num_coin in memory gains its 5 only
				// when anim6 runs.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");					
				db.BasicQuery("update level"+level+"_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.CloseDB();

				chkBgtNum();
				
				Invoke ("anim1",1f);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			// audio_wrong also guards the correct sound so it plays once until something sets the
			// flag back to true.
			if(audio_wrong == true)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
        }
        else if(audio_wrong)
        {
			// A wrong answer is acted on only once all nine slots are filled; a partly filled
			// board is left alone.
			if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box"
				&& ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box"
					&& ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box"
						&& ltr[5].renderer.material.name.Substring(0,9) != "empty_box" && ltr[6].renderer.material.name.Substring(0,9) != "empty_box"
							&& ltr[7].renderer.material.name.Substring(0,9) != "empty_box" && ltr[8].renderer.material.name.Substring(0,9) != "empty_box")
			{
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
                // Resets the counter that ltr_click and hint_add share.
                bgt3_4_ltr_click.counter=0;
                
				// Each of the ten choices is shown again if any unlocked slot holds its letter. A
				// slot counts as unlocked while its collider is on; hint_add turns the collider
				// off.
				for (int x=0;x<=9;x++)
				{
					for (int s = 0; s <= ltr.Length - 1; s++)
					{
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1))
						{
							ltr_choices[x].renderer.enabled = true;
							ltr_choices[x].collider.enabled = true;
						}
					}
				}
				
				// Only unlocked slots are emptied, so letters revealed by a hint stay in place.
				for (int x=0;x<=8;x++)
				{
					if(ltr[x].collider.enabled)
					{
						ltr[x].renderer.material = empty_box;
					}
				}
			}
        }
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
    }
	/// <summary>
	/// The chain runs at 0.5 s steps. Each step destroys the previous coin and plays the next, and
	/// anim6 adds the 5-coin reward to num_coin.
	/// </summary>
	void anim1(){
		coins[0].animation.Play ();
		Invoke ("anim2",0.5f);
	}
	void anim2(){
		Destroy (coins [0]);
		coins[1].animation.Play();
		Invoke ("anim3",0.5f);
	}
	void anim3(){
		Destroy (coins [1]);
		coins[2].animation.Play();
		Invoke ("anim4",0.5f);
	}
	void anim4(){
		Destroy (coins [2]);
		coins[3].animation.Play();
		Invoke ("anim5",0.5f);
	}
	void anim5(){
		Destroy (coins [3]);
		coins[4].animation.Play();
		Invoke ("anim6",0.5f);
	}
	void anim6(){
		Destroy (coins [4]);
		num_coin = num_coin + 5;
	}

	/// <summary>
	/// Saves the remaining time, and the balance as last shown in txtCoins, whenever the app is
	/// paused.
	/// </summary>
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " 
			+ profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);					
		db.CloseDB();
	}
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " 
			+ profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);					
		db.CloseDB();
	}

    /// <summary>
    /// Picks the next puzzle with rand and makes sure a score row exists for it. A missing row is
    /// created as 'Active', starting with this puzzle's remaining time.
    /// </summary>
    void sunod()
    {
		rand();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList chkDB =	db.SingleSelectWhereTwo("level"+ level +"_score","*", "profile_id", "=", profile_check.user_id.ToString() ,"bugtong"+ level +"_id", "=", bugtong_nxt.ToString());
		if(chkDB.Count < 1)
		{
			//create game score of next bgt
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");					
			db.CloseDB();
		}else{
			db.CloseDB();
		}
    }

	/// <summary>
	/// Redraws, by calling itself, until the candidate differs from this puzzle and has no
	/// 'Deactive' row for the user. The result stays in the static bugtong_nxt, which susunod
	/// loads.
	/// </summary>
	void rand()
	{
		bugtong_nxt = Random.Range(1,btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt == bugtong_id)
		{
			rand();
		}
		else
		{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB ("bugtong.db");
			ArrayList chkLvl3 =	db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());			
			db.CloseDB();
			if(chkLvl3.Count > 0)
			{
				rand();
			}
		}
	}
	/// <summary>
	/// Counts the user's finished ('Deactive') puzzles at this level. At 50 or more the ClickTimes
	/// scene is requested, but sunod still runs afterwards.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList chkLvl3 =	db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");			
		db.CloseDB();
		if(chkLvl3.Count >= 50){
			Application.LoadLevel("ClickTimes");
		}
		sunod();
	}
}
