/*
 * Runs one nine-slot riddle screen. Start loads the riddle, its answer, the active profile's coins
 * and the saved countdown from bugtong.db. Update ticks the timer and rebuilds the answer every
 * frame from the slot materials. A match saves the score, picks the next riddle through chkBgtNum,
 * sunod and rand, and plays a coin animation chain. A full wrong set re-offers only the letters in
 * editable slots and empties those slots. The static fields are shared with the click, hint,
 * retrieve, skip and next-button scripts of this screen.
 */
using UnityEngine;
using System.Collections;

public class bgt5_18 : MonoBehaviour {
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	private string bugtong1;
	/// <summary>
	/// Answer word from column 2 of the riddle row; a solve needs the slots to spell it followed by
	/// "1".
	/// </summary>
	private string word1;
	/// <summary>
	/// Rebuilt each frame from the slot materials' names.
	/// </summary>
	private string ans;

	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	/// <summary>
	/// Read and written directly by the companion scripts; bugtong_nxt is set by rand after a solve
	/// and used by the next button.
	/// </summary>
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;

	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;

	/// <summary>
	/// Cleared on a correct answer, which stops the countdown and the time-up branch.
	/// </summary>
	private bool timer_start = true;
	/// <summary>
	/// Seconds left; replaced in Start by the saved value and stored back rounded to a whole
	/// number.
	/// </summary>
	public static float myTimer = 150;

	/// <summary>
	/// Lets the database update, next-riddle pick and coin chain run only on the first matching
	/// frame.
	/// </summary>
	private bool anim_start = true;

	public GameObject[] ltr = new GameObject [9];
	public GameObject[] coins = new GameObject [5];
	public ParticleSystem[] conf = new ParticleSystem [3];
	/// <summary>
	/// Allows one answer sound. It is cleared after the correct sound and set again by the retrieve
	/// and next-button scripts.
	/// </summary>
	public static bool audio_wrong = true;
	/// <summary>
	/// Ten letter choice buttons, of which a wrong answer re-shows only those matching editable
	/// slots.
	/// </summary>
	public GameObject[] ltr_choices = new GameObject [10];

	// Use this for initialization
	void Start () {

		Screen.SetResolution(480,800,true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 5;
		bugtong_id = 18;

		if(profile_check.narr_audio)
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");

		ArrayList bugtongInfo1 = new ArrayList();

		ArrayList userInfo = new ArrayList();
		
		ArrayList bugtongInfo3 = new ArrayList();

		// With level 5 and id 18 this reads level5_bugtong where bugtong5_id = 18; column 1 is the
		// riddle and column 2 the answer.
		bugtongInfo1 = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		bugtong1 = bugtongInfo1[1].ToString();
		// The token LINE in the stored riddle becomes a line break.
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = bugtongInfo1[2].ToString();
		// The Active profile supplies the id (column 0) and coin balance (column 3).
		userInfo = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin = int.Parse(userInfo[3].ToString());
		profile_id = userInfo[0].ToString();

		// Takes the remaining time saved for this profile and riddle from column 3 of its score
		// row.
		bugtongInfo3 = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		myTimer = float.Parse(bugtongInfo3[3].ToString());
		db.CloseDB();
	}

	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString ();

		// A clip started with PlayClipAtPoint lives on a temporary "One shot audio" object;
		// without one, the scene audio returns to half volume.
		if (!(GameObject.Find ("One shot audio"))) {
			audio.volume = 0.5f;
		}

		if(timer_start){

			// Frame-time countdown; F0 rounds for display, so 12.5 seconds or more shows as 13.
			if(myTimer > 0)
			{
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}

			// On time-up, loads timesup and stores 150 as this riddle's saved time.
			if (myTimer <= 0) {
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery ("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery ("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
				db.CloseDB();
			}
			
		}

		// The last slot contributes its first two characters, so ans is ten characters long. A
		// material whose name starts with "a1" in that slot adds "a1".
		ans = ltr[0].renderer.material.name.Substring(0,1)+
			ltr[1].renderer.material.name.Substring(0,1)+
				ltr[2].renderer.material.name.Substring(0,1)+
				ltr[3].renderer.material.name.Substring(0,1)+
				ltr[4].renderer.material.name.Substring(0,1)+
				ltr[5].renderer.material.name.Substring(0,1)+
				ltr[6].renderer.material.name.Substring(0,1)+
				ltr[7].renderer.material.name.Substring(0,1)+
				ltr[8].renderer.material.name.Substring(0,2);
				

		
		// Being ten characters, ans can equal word1 plus "1" only when word1 has nine letters and
		// the last slot's material name has "1" as its second character.
		if(ans == word1+"1")
		{	
			// Lerp clamps its factor at 1, so from Time.time 200 seconds (200 × 0.005) onward the
			// panel lands on the target in one frame.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.832500E-07f,-6.589573E-07f,-0.5258341f), Time.time * 0.005f );
			timer_start = false;
			
			if(anim_start)
			{

				// Adds five points to both totals and marks this riddle Deactive with its
				// remaining time.
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery ("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();

				// Chooses and records bugtong_nxt. The coin chain then runs from one to 3.5
				// seconds later and adds five coins to num_coin at its end.
				chkBgtNum();
				Invoke("anim1",1);
			}
			
			// Confetti is switched on every matching frame, but the correct sound plays once
			// because audio_wrong is cleared.
			conf [0].enableEmission = true;
			conf [1].enableEmission = true;
			conf [2].enableEmission = true;
			if(audio_wrong)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
			
		}
		else if(audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && 
		   ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && 
		   ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && 
		   ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && 
		   ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && 
		   ltr[5].renderer.material.name.Substring(0,9) != "empty_box" && 
		   ltr[6].renderer.material.name.Substring(0,9) != "empty_box" && 
		   ltr[7].renderer.material.name.Substring(0,9) != "empty_box" && 
		   ltr[8].renderer.material.name.Substring(0,9) != "empty_box")
		{
			// Reached only when every slot is filled and the answer is wrong; the click script's
			// counter is reset.
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt5_18_ltr_click.counter = 0;
			// Re-shows the placed choices among indices 0 to 9.
			for(int x = 0; x <= 9; x++)
			{
				// A choice is shown again if some slot with an enabled collider holds a material
				// with the same first letter. Letters placed by bgt5_18_hint_add sit in slots with
				// their collider off, so those choices stay hidden.
				for(int s = 0; s <= ltr.Length - 1; s++)
				{
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1))
					{
						ltr_choices[x].renderer.enabled = true;
						ltr_choices[x].collider.enabled = true;
					}
				}
			}
			
			
			// Empties only slots whose collider is enabled, so hint letters stay. This also makes
			// the branch false on the next frame.
			for(int x = 0; x <= 8; x++)
			{
				if(ltr[x].collider.enabled)
				{
					ltr[x].renderer.material = empty_box;
				}
			}
		}
		
		
		// Escape, also raised for the Android back button, returns to the main scene.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}
	}
	
	/// <summary>
	/// Starts the coin chain: each step animates the next coin 0.5 seconds after the last and
	/// destroys the previous one; anim6 adds the five coins to num_coin.
	/// </summary>
	void anim1()
	{
		coins[0].animation.Play();
		Invoke ("anim2",0.5f);
	}
	
	void anim2()
	{
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke ("anim3",0.5f);
	}
	
	void anim3()
	{
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke ("anim4",0.5f);
	}
	
	void anim4()
	{
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke ("anim5",0.5f);
	}
	
	void anim5()
	{
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke ("anim6",0.5f);
	}
	
	void anim6()
	{
		Destroy(coins[4]);
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Stores the rounded remaining time and the shown coin count so Start can resume from them.
	/// </summary>
	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		db.BasicQuery ("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery ("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}
	
	/// <summary>
	/// The same save, run when the application quits.
	/// </summary>
	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		db.BasicQuery ("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery ("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		db.CloseDB();
	}

	/// <summary>
	/// Picks the next riddle with rand and inserts an Active score row with the current remaining
	/// time only if this profile has no row for it.
	/// </summary>
	void sunod()
	{
		rand ();
			
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList bugtongInfo3 = new ArrayList();
		
		bugtongInfo3 = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(bugtongInfo3.Count < 1)
		{
			db.BasicQuery ("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		}
		else{
			db.CloseDB();
		}
	}
	
	/// <summary>
	/// Draws from 1 to bgtLast − 1 (the int upper bound is excluded) and redraws on the current
	/// riddle or on one this profile has marked Deactive.
	/// </summary>
	void rand(){
		bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id) {
			rand();
		}
		else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList userInfo = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			
			if(userInfo.Count > 0)
			{
				rand ();
			}
		}
	}
	
	/// <summary>
	/// Counts Deactive rows for this profile at this level. At 50 or more, Finish is requested, and
	/// sunod runs regardless.
	/// </summary>
	void chkBgtNum()
	{	
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");	
		ArrayList userInfo = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();
		
		if(userInfo.Count >= 50)
		{
			Application.LoadLevel("Finish");
		}
		sunod ();
		
	}
}
