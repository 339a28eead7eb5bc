/*
 * Runs one riddle screen. Start loads the riddle text and answer, the active profile's coins and
 * this riddle's saved seconds from the SQLite file. Update counts the timer down, spells the seven
 * answer tiles from their material names and compares the result with the answer. A match stores
 * the score, marks the riddle solved, picks and registers the next riddle and starts the coin
 * animation chain. Seven filled tiles without a match play a sound and clear the tiles. Static
 * fields share the level, riddle ids, coins, profile id and timer with the hint, skip, next and
 * letter scripts.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt4_19 : MonoBehaviour
{
	public TextMesh txtBugtong1;
	public Material empty_box;
	private string bugtong1, word1, ans;
	public TextMesh txtCoins, txtSeconds, txtSec;
	private bool timer_start = true, anim_start = true;
	/// <summary>
	/// Static, so it outlives the scene; Start replaces it with the time stored in this riddle's
	/// score row.
	/// </summary>
	public static float myTimer = 200;
	public GameObject[] ltr = new GameObject[7];
	public GameObject correct_bg;
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public static int level;
	public GameObject[] ltr_choices = new GameObject[8];
	public AudioClip narrator, wrong, correct;
	/// <summary>
	/// Stays true while the puzzle is unsolved and gates both the correct sound and the full-tiles
	/// wrong check. The letter-retrieve and next-button scripts set it back to true.
	/// </summary>
	public static bool audio_wrong = true;
	
	// Use this for initialization
	void Start ()
	{
		Screen.SetResolution (480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 4;
		bugtong_id = 19;

		if (profile_check.narr_audio) {
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		} else {
		}

		dbAccess sc4 = GetComponent<dbAccess>();
		sc4.OpenDB ("bugtong.db");
		// Column 1 of the riddle row is the text, with "LINE" marking line breaks, and column 2 is
		// the answer compared with the tiles. Each query here assumes a row is found; an empty
		// result would make the indexing throw.
		ArrayList bgt4 = sc4.SingleSelectWhere ("level" +level+ "_bugtong", "*", "bugtong" +level+ "_id", "=", bugtong_id.ToString ());
		bugtong1 = bgt4[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		word1 = bgt4[2].ToString();
		bgt4 = sc4.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(bgt4[3].ToString());
		// profile_id has to be read here, before the score query below filters on it.
		profile_id = bgt4[0].ToString();
		bgt4 = sc4.SingleSelectWhereTwo ("level" +level+ "_score", "*", "profile_id", "=", profile_id, "bugtong" +level+ "_id", "=", bugtong_id.ToString ());
		// Column 3 of the score row holds the seconds left, so a resumed riddle continues from
		// where it stopped.
		myTimer = float.Parse (bgt4[3].ToString());
		sc4.CloseDB();
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		txtCoins.text = num_coin.ToString();
		// PlayClipAtPoint plays through a temporary object named "One shot audio"; once none
		// exists, this scene's own source is set to half volume.
		if (!(GameObject.Find ("One shot audio"))) {
			audio.volume = 0.5f;
		} else {
		}

		if (timer_start) {
			if (myTimer > 0) {
				myTimer -= Time.deltaTime;
				// Shown rounded, so 12.6 seconds left displays as "13".
				txtSeconds.text = myTimer.ToString ("F0");
			} else {
			}		
			// When time runs out, the stored time for this riddle is reset to 200 and the time-up
			// scene is requested.
			if (myTimer <= 0) {
				Application.LoadLevel ("timesup");
				dbAccess sc4 = GetComponent<dbAccess>();
				sc4.OpenDB ("bugtong.db");
				sc4.BasicQuery ("update level" +level+ "_score set score" +level+ "_time = (200) where (profile_id = " + profile_id + ") and (bugtong" +level+ "_id = " + bugtong_id + ")");
				sc4.BasicQuery ("update player_profile set profile_remain_points = levelscore3 where profile_id = " + profile_id);
				sc4.CloseDB();
			} else {
			}
		} else {
		}

		// Each tile adds the first character of its material name, so an empty tile adds "e" and a
		// placed letter adds that letter. Seven tiles give a seven-character string to compare
		// with word1.
		ans = ltr[0].renderer.material.name.Substring (0, 1) + ltr[1].renderer.material.name.Substring (0, 1)+ 
			ltr[2].renderer.material.name.Substring (0, 1) + ltr[3].renderer.material.name.Substring (0, 1)+ 
				ltr[4].renderer.material.name.Substring (0, 1) + ltr[5].renderer.material.name.Substring (0, 1)+
					ltr[6].renderer.material.name.Substring (0, 1);

		if (ans == word1) {
			// Lerp clamps its factor at 1, and Time.time * 0.005 reaches 1 after 200 seconds of
			// play. At 100 seconds the panel covers half of the remaining distance each frame.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325E-07f, -6.589573E-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;

			// anim_start makes the award, the solved flag and the next-riddle setup run once, on
			// the first frame the answer matches.
			if (anim_start) {
				dbAccess sc4 = GetComponent<dbAccess>();
				sc4.OpenDB ("bugtong.db");
				sc4.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				// Saves the seconds left as this riddle's score and marks it 'Deactive', the
				// status that rand and chkBgtNum count as solved.
				sc4.BasicQuery ("update level" +level+ "_score set score" +level+ "_time = " + myTimer.ToString ("F0") + ", score" +level+ "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" +level+ "_id = " + bugtong_id + ")");
				sc4.CloseDB();
				chkBgtNum ();
				// The coins then animate at 1, 1.5, 2, 2.5 and 3 seconds, and anim6 adds 5 to the
				// shown count at 3.5 seconds.
				Invoke ("anim1", 1);
			} else {
			}

			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;

			if (audio_wrong) {
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			} else {
			}

			anim_start = false;
		} else {
		}

		// All seven tiles filled without a match counts as wrong. Tiles with a disabled collider
		// were placed by a hint and keep their letter; every other tile goes back to empty and
		// every placed choice is shown again.
		if (audio_wrong) {
			if (ltr[0].renderer.material.name.Substring (0, 9) != "empty_box" &&
			    ltr[1].renderer.material.name.Substring (0, 9) != "empty_box" &&
			    ltr[2].renderer.material.name.Substring (0, 9) != "empty_box" &&
			    ltr[3].renderer.material.name.Substring (0, 9) != "empty_box" &&
			    ltr[4].renderer.material.name.Substring (0, 9) != "empty_box" &&
			    ltr[5].renderer.material.name.Substring (0, 9) != "empty_box" &&
			    ltr[6].renderer.material.name.Substring (0, 9) != "empty_box") {
				
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				bgt4_19_ltr_click.counter = 0;

				// Must run before the reset below because it reads the letters still on the tiles.
				// Each of the eight choices whose first letter matches any non-hint tile becomes
				// visible and clickable again, so a letter placed twice re-enables every choice
				// with that letter.
				for (int i = 0; i <= 7; i++) {
					for (int s = 0; s <= ltr.Length - 1; s++) {
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					}
				}
				for (int i = 0; i <= 6; i++) {
					if (ltr[i].collider.enabled) {
						ltr[i].renderer.material = empty_box;
					} else {
					}
				}
			} else {
			}
		} else {
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}

	/// <summary>
	/// First link of a timed chain: each later step destroys the previous coin, plays the next
	/// coin's animation and schedules the following step half a second on.
	/// </summary>
	void anim1()
	{
		coins[0].animation.Play();
		Invoke ("anim2", 0.5f);
	}
	void anim2()
	{
		Destroy (coins[0]);
		coins[1].animation.Play();
		Invoke ("anim3", 0.5f);
	}
	void anim3()
	{
		Destroy (coins[1]);
		coins[2].animation.Play();
		Invoke ("anim4", 0.5f);
	}
	void anim4()
	{
		Destroy (coins[2]);
		coins[3].animation.Play();
		Invoke ("anim5", 0.5f);
	}
	void anim5()
	{
		Destroy (coins[3]);
		coins[4].animation.Play();
		Invoke ("anim6", 0.5f);
	}
	void anim6()
	{
		Destroy (coins[4]);
		// The database was already credited with 5 when the answer matched; this only brings the
		// displayed count up to that value.
		num_coin = num_coin + 5;
	}
	
	/// <summary>
	/// Saves the seconds left, as text, and the coin count as currently displayed, so a paused or
	/// closed game resumes this riddle at the same time.
	/// </summary>
	void OnApplicationPause ()
	{
		dbAccess sc4 = GetComponent<dbAccess>();
		sc4.OpenDB ("bugtong.db");
		sc4.BasicQuery ("update level" +level+ "_score set score" +level+ "_time = '" + myTimer.ToString ("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" +level+ "_id = " + bugtong_id + ")");
		sc4.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		sc4.CloseDB();
	}
	void OnApplicationQuit ()
	{
		dbAccess sc4 = GetComponent<dbAccess>();
		sc4.OpenDB ("bugtong.db");
		sc4.BasicQuery ("update level" +level+ "_score set score" +level+ "_time = '" + myTimer.ToString ("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" +level+ "_id = " + bugtong_id + ")");
		sc4.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		sc4.CloseDB();
	}

	/// <summary>
	/// Picks the next riddle through rand. If the profile has no score row for it yet, it inserts
	/// one marked 'Active' that starts with this riddle's remaining seconds.
	/// </summary>
	void sunod()
	{
		rand ();
		dbAccess sc4 = GetComponent<dbAccess>();
		sc4.OpenDB ("bugtong.db");
		ArrayList bgt4 = sc4.SingleSelectWhereTwo ("level" +level+ "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" +level+ "_id", "=", bugtong_nxt.ToString());

		if (bgt4.Count < 1) {
			sc4.BasicQuery("insert into level" +level+ "_score(profile_id,bugtong" +level+ "_id,score" +level+ "_time,score" +level+ "_status)values(" +profile_check.user_id+ ", " 
			               +bugtong_nxt+ ", '" +myTimer.ToString("F0")+ "', 'Active')");
			sc4.CloseDB ();
		} else {
			sc4.CloseDB ();
		}
	}

	void rand()
	{
		// Random.Range with ints excludes the upper bound, so with bgtLast at 51 the pick is from
		// 1 to 50. It repeats by recursion until the pick is neither this riddle nor one the
		// profile already marked 'Deactive'.
		bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id) {
			rand();
		} else {
			dbAccess sc4 = GetComponent<dbAccess>();
			sc4.OpenDB ("bugtong.db");
			ArrayList bgt4 = sc4.SingleSelectWhereThree ("level" +level+ "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" +level+ "_status", "=", "'Deactive'", 
			                                             "bugtong" +level+ "_id", "=", bugtong_nxt.ToString());
			sc4.CloseDB ();

			if (bgt4.Count > 0) {
				rand();
			} else {
			}
		}
	}

	/// <summary>
	/// Counts this profile's solved riddles in the level. At 50 or more it loads the ChooseOne
	/// scene, and sunod still runs to set up a next riddle.
	/// </summary>
	void chkBgtNum()
	{
		dbAccess sc4 = GetComponent<dbAccess>();
		sc4.OpenDB ("bugtong.db");
		ArrayList bgt4 = sc4.SingleSelectWhereTwo ("level" +level+ "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" +level+ "_status", "=", "'Deactive'");
		sc4.CloseDB ();
		if (bgt4.Count >= 50) {
			Application.LoadLevel ("ChooseOne");
		} else {
		}
		sunod ();
	}
}
