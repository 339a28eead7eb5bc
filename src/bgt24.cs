/*
 * Runs one riddle round for puzzle 24. Start reads the riddle text, its answer, the active
 * profile's coins and the saved countdown from the database. Update then ticks the timer, rebuilds
 * the answer from the three slot materials every frame, and reacts to a right answer or to a full
 * wrong fill. A right answer triggers a one-time score write, the choice of a next puzzle through
 * chkBgtNum, sunod and rand, and a timed coin animation chain from anim1 to anim6. The static
 * fields are shared with the bgt24 hint, skip, retrieve and next-button scripts, so Start must
 * have run before those scripts act.
 */
using UnityEngine;
using System;
using System.Collections;

public class bgt24 : MonoBehaviour
{
  public TextMesh txtBugtong1;

  public Material empty_box;

  string bugtong1;
  string word1;
  /// <summary>
  /// Rebuilt every frame from the first character of each slot's material name, then compared with
  /// word1.
  /// </summary>
  string ans;

  public TextMesh txtCoins;
  public TextMesh txtSeconds;
  public TextMesh txtSec;

  public GameObject correct_bg;
  public GameObject[] ltr = new GameObject[3];
  public GameObject[] coins = new GameObject[5];
  public ParticleSystem[] conf = new ParticleSystem[3];
  public GameObject[] ltr_choices = new GameObject[8];

  /// <summary>
  /// Seconds left. Start replaces the 350 initializer with the saved value, and bgt24_skip copies
  /// this value into the next puzzle's score row.
  /// </summary>
  public static float myTimer = 350;
  /// <summary>
  /// Cleared once the answer is right, so the countdown freezes at the value stored with the score.
  /// </summary>
  bool timer_start = true;

	public static string profile_id;
	/// <summary>
	/// In-memory coin balance, shown every frame. The hint scripts subtract 4 per use, and anim6
	/// adds 5 after a solve.
	/// </summary>
	public static int num_coin;
	public static int bugtong_id;
	/// <summary>
	/// Chosen by rand after a solve; bgt24_susunod loads the scene for this id.
	/// </summary>
	public static int bugtong_nxt;
	public static int level;

  public AudioClip narrator;
  public AudioClip wrong;
  public AudioClip correct;
  /// <summary>
  /// Lets the reward write and the animation chain run only in the first frame the answer matches.
  /// </summary>
  bool anim_start = true;
  /// <summary>
  /// Gates both sounds. The correct clip plays only while this is true, and then clears it; the
  /// wrong-answer reset also needs it true. bgt24_ltr_retrieve and bgt24_susunod set it back to
  /// true.
  /// </summary>
  public static bool audio_wrong = true;

  // Use this for initialization
	void Start ()
	{
    Screen.SetResolution(480, 800, true);

    txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;

		level = 1;
		bugtong_id = 24;

    if(profile_check.narr_audio)
    {
      AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
    }

		dbAccess db = GetComponent<dbAccess>();

    db.OpenDB("bugtong.db");
		// The result is read by column position: index 1 is the riddle text, where each LINE
		// marker becomes a line break, and index 2 is the answer that ans must equal.
		ArrayList val = db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=", bugtong_id.ToString());

    bugtong1 = val[1].ToString();
    txtBugtong1.text = bugtong1.Replace("LINE","\n");
    word1 = val[2].ToString();

    // In the active profile, index 3 holds the coin balance and index 0 the id that keys every
    // later update.
    val = db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
    num_coin = int.Parse(val[3].ToString());
    profile_id = val[0].ToString();

    // Index 3 of this profile's score row for puzzle 24 is the remaining time, so a resumed puzzle
    // continues where it stopped. That row must exist before this scene starts.
    val = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=", profile_id, "bugtong"+level+"_id","=",bugtong_id.ToString());
    myTimer = float.Parse(val[3].ToString());

    db.CloseDB();
  }

  void Update ()
  {
    txtCoins.text = num_coin.ToString();

    audio.volume = 0.5f;

    if(!GameObject.Find("One shot audio"))
    {
       audio.volume = 0.5f;
    }

    if(timer_start)
    {
      if(myTimer > 0)
      {
        // Counts down by frame time. F0 rounds to whole seconds, so 12.6 shows as 13.
        myTimer -= Time.deltaTime;
        txtSeconds.text = myTimer.ToString("F0");
      }

      // When time runs out, the timesup scene is requested, the score row's time goes back to 350
      // and the profile's remaining points are set to 0.
      if(myTimer <= 0)
      {
        Application.LoadLevel("timesup");
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");

        db.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
        db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
        db.CloseDB();
      }
    }

    // answer checker

    ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) + ltr[2].renderer.material.name.Substring(0, 1);

    // Slots whose materials are named A..., S... and O... give ASO, compared case-sensitively with
    // word1. An empty slot adds 'e' to ans.
    if(ans == word1)
    {
      // Lerp clamps its factor Time.time * 0.005 to 1, and each frame starts from the current
      // position, so the panel keeps closing in on the target.
      correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-0.00000048325f, -0.0000006589573f, -0.5258341f), Time.time * 0.005f);
      timer_start = false;

      if(anim_start)
      {
        dbAccess db = GetComponent<dbAccess>();
        db.OpenDB("bugtong.db");

        // Adds 5 to both total and remaining points and stores the frozen time with status
        // Deactive. rand and bgt24_skip exclude Deactive rows, and chkBgtNum counts them.
        db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
        db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
        db.CloseDB();

        // Must run after the Deactive write so that the count includes this puzzle.
        chkBgtNum();

        // The in-memory num_coin gains its 5 only in anim6, 1 + 5 × 0.5 = 3.5 seconds after the
        // solve.
        Invoke("anim1", 1.0f);
      }

      conf[0].enableEmission = true;
      conf[1].enableEmission = true;
      conf[2].enableEmission = true;

      if(audio_wrong)
      {
        // Stops this object's own AudioSource before playing the one-shot correct clip.
        audio.Stop();
        AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
        audio_wrong = false;
      }

      anim_start = false;
    }
    else if(audio_wrong && (ltr[0].renderer.material.name.Substring(0, 9) != "empty_box") && (ltr[1].renderer.material.name.Substring(0, 9) != "empty_box") && (ltr[2].renderer.material.name.Substring(0, 9) != "empty_box"))
    {
      // Reached when no slot's first nine characters read empty_box yet ans differs from word1.
      // This prefix test also matches instanced names such as 'empty_box (Instance)'.
      AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);

      // Resets the shared counter that bgt24_ltr_click caps at 4.
      bgt24_ltr_click.counter = 0;

      // Every one of the 8 choices whose first letter matches a slot that still has its collider
      // is shown and made clickable again.
      for(int i=0;i<=7;i++)
      {
        for(int s = 0; s <= ltr.Length - 1; s++)
        {
            if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
            {
                ltr_choices[i].renderer.enabled = true;
                ltr_choices[i].collider.enabled = true;
            }
        }
      }

      // Only slots with an enabled collider are cleared. Hinted slots, whose colliders
      // bgt24_hint_add disabled, keep their letters.
      for(int i=0;i<=2;i++)
      {
        if(ltr[i].collider.enabled)
        {
          ltr[i].renderer.material = empty_box;
        }
      }
    }

    if(Input.GetKeyDown(KeyCode.Escape))
    {
      Application.LoadLevel("main");
    }
  }

  /// <summary>
  /// Each step runs 0.5 seconds after the previous one, destroys the prior coin and plays the next
  /// of the five.
  /// </summary>
  void anim1()
  {
    coins[0].animation.Play();
    Invoke("anim2", 0.5f);
  }

  void anim2()
  {
    Destroy(coins[0]);
    coins[1].animation.Play();
    Invoke("anim3", 0.5f);
  }

  void anim3()
  {
    Destroy(coins[1]);
    coins[2].animation.Play();
    Invoke("anim4", 0.5f);
  }

  void anim4()
  {
    Destroy(coins[2]);
    coins[3].animation.Play();
    Invoke("anim5", 0.5f);
  }

  void anim5()
  {
    Destroy(coins[3]);
    coins[4].animation.Play();
    Invoke("anim6", 0.5f);
  }

  void anim6()
  {
    Destroy(coins[4]);
    // Brings memory in line with the 5 points already written to the database in Update.
    num_coin = num_coin + 5;
  }

  /// <summary>
  /// Writes the time as text and the remaining points from the coin count txtCoins shows at that
  /// moment.
  /// </summary>
  void OnApplicationPause()
  {
		dbAccess db = GetComponent<dbAccess>();
    db.OpenDB("bugtong.db");

		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);

    db.CloseDB();
  }

  /// <summary>
  /// Repeats the OnApplicationPause writes when the app closes.
  /// </summary>
  void OnApplicationQuit()
  {
		dbAccess db = GetComponent<dbAccess>();
    db.OpenDB("bugtong.db");

		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);

    db.CloseDB();
  }

	/// <summary>
	/// After rand picks the next id, inserts a score row with the current time and status Active,
	/// if this profile has none for that id, so that puzzle's Start has a row to read.
	/// </summary>
	void sunod()
	{
		rand();

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");

		ArrayList val = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=", profile_check.user_id.ToString(), "bugtong"+level+"_id","=",bugtong_nxt.ToString());

		if(val.Count < 1)
		{
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");

			db.CloseDB();
		}
		else
		{
			db.CloseDB();
		}
	}

	void rand()
	{
		// Random.Range with integers excludes the upper bound; if bgtLast were 51, ids would run
		// from 1 to 50.
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);

		// Draws again, recursively, on the current id or on an id this profile already has as
		// Deactive.
		if(bugtong_nxt == bugtong_id)
		{
			rand();
		}
		else
		{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");

			ArrayList valx = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=", profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'", "bugtong"+level+"_id","=",bugtong_nxt.ToString());

			db.CloseDB();

			if(valx.Count > 0)
			{
				rand();
			}
		}
	}

	/// <summary>
	/// Loads BatoPik when the query for this profile's Deactive rows returns 50 or more entries;
	/// sunod still runs either way.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");

		ArrayList data1 = db.SingleSelectWhereTwo("level"+level+"_score","*", "profile_id","=",profile_check.user_id.ToString(), "score"+level+"_status","=","'Deactive'");

		db.CloseDB();

		if(data1.Count >= 50)
		{
			Application.LoadLevel("BatoPik");
		}

		sunod();
	}
}
