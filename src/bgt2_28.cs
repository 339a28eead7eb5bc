/*
 * Runs the three-letter riddle screen for riddle 28 of level 2 in the same way as the five-letter
 * screen. Start reads the riddle text, answer, active profile coins and stored time left from
 * bugtong.db. Each frame, Update lowers the timer and joins the first characters of the three
 * answer tiles' material names, which the click, hint and retrieve scripts change. The first match
 * pays 5 points, marks the riddle Deactive, registers the next riddle and starts the coin chain.
 * Static fields hand the level, ids, coins, timer and sound flag to other scripts.
 */
using UnityEngine;
using System.Collections;
using System;

public class bgt2_28 : MonoBehaviour
{
		public TextMesh txtBugtong1;
		public Material empty_box;
		private bool timer_start = true, anim_start = true;
		private string bugtong1, word1, ans;
		public TextMesh txtCoins, txtSeconds, txtSec;
		public GameObject correct_bg;
		public static string profile_id;
		public static float myTimer = 300;
		public static int num_coin, bugtong_id, bugtong_nxt, level;
		public AudioClip narrator, wrong, correct;
		public static bool audio_wrong = true;

		/// <summary>
		/// Three answer tiles in spelling order; each material's first character is that tile's
		/// letter.
		/// </summary>
		public GameObject[] ltr = new GameObject[3];
		public GameObject[] coins = new GameObject[5];
		public ParticleSystem[] conf = new ParticleSystem[3];
		public GameObject[] ltr_choices = new GameObject[8];

		void Start ()
		{
				Screen.SetResolution (480, 800, true);
				txtCoins.renderer.material.color = Color.black;
				txtSeconds.renderer.material.color = Color.black;
				txtSec.renderer.material.color = Color.black;
				level = 2;
				bugtong_id = 28;

				if (profile_check.narr_audio)
						AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);

				dbAccess db = GetComponent<dbAccess> ();
				db.OpenDB ("bugtong.db");
				// In the fetched row, column 1 holds the text, with LINE marking line breaks, and
				// column 2 the answer word.
				ArrayList arrData = db.SingleSelectWhere ("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString ());
				bugtong1 = arrData [1].ToString ();
				txtBugtong1.text = bugtong1.Replace ("LINE", "\n");

				word1 = arrData [2].ToString ();

				arrData = db.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");
				num_coin = int.Parse (arrData [3].ToString ());
				profile_id = arrData [0].ToString ();

				arrData = db.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString ());

				// Column 3 of the score row resumes the time left saved earlier.
				myTimer = float.Parse (arrData [3].ToString ());
				db.CloseDB ();
		}

		void Update ()
		{
				txtCoins.text = num_coin.ToString ();

				// Half volume is restored once no temporary "One shot audio" object remains.
				if (!GameObject.Find ("One shot audio"))
						audio.volume = 0.5f;

				if (timer_start) {
						if (myTimer > 0) {
								myTimer -= Time.deltaTime;

								txtSeconds.text = myTimer.ToString ("F0");
						}
		
						// At zero, loads the times-up scene and stores 300 as this riddle's time.
						if (myTimer <= 0) {
								Application.LoadLevel ("timesup");
								dbAccess db = GetComponent<dbAccess> ();
								db.OpenDB ("bugtong.db");
								db.BasicQuery ("update level" + level + "_score set score" + level + "_time = (300) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
								db.BasicQuery ("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
								db.CloseDB ();
						}
				}

				// Empty tiles add an 'e', so ABe never equals a three-letter answer until every
				// tile is filled.
				ans = ltr[0].renderer.material.name.Substring (0, 1) + ltr[1].renderer.material.name.Substring (0, 1) + ltr[2].renderer.material.name.Substring (0, 1);

				if (ans == word1) {
						// The Lerp factor is Time.time times 0.005, so it is 0.05 at 10 seconds;
						// it is clamped at 1 from 200 seconds on.
						correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3 (-0.000000483325f, -0.0000006589573f, -0.5258341f), Time.time * 0.005f);

						timer_start = false;

						// The database reward, next pick and coin animation happen only on the
						// first matching frame.
						if (anim_start) {
								dbAccess db = GetComponent<dbAccess> ();
								db.OpenDB ("bugtong.db");
								db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
								// Saves the remaining seconds as the score and marks the riddle
								// Deactive so it is no longer drawn.
								db.BasicQuery ("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString ("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
								db.CloseDB ();
								// Runs after the status update, so the solved count already
								// includes this riddle.
								chkBgtNum ();
								// Coins are credited at anim6, 1 + 5 × 0.5 = 3.5 seconds later.
								Invoke ("anim1", 1);
						}

						conf [0].enableEmission = true;
						conf [1].enableEmission = true;
						conf [2].enableEmission = true;

						// The correct sound plays once per correct word.
						if (audio_wrong) {
								audio.Stop ();
								AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
								audio_wrong = false;
						}
		
						anim_start = false;
				} else {
						if (audio_wrong) {
								// A full but wrong board plays the wrong sound and returns the
								// letters from clickable tiles; hint tiles, whose colliders are
								// off, keep theirs.
								if (ltr [0].renderer.material.name.Substring (0, 9) != "empty_box" && ltr [1].renderer.material.name.Substring (0, 9) != "empty_box" && ltr [2].renderer.material.name.Substring (0, 9) != "empty_box") {
										AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);

										bgt2_28_ltr_click.counter = 0;

										// Re-enables each of the eight choices whose letter
										// appears on any clickable tile.
										for (int x = 0; x <= 7; x++) {
												for (int s = 0; s <= ltr.Length - 1; s++) {
													if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
														ltr_choices [x].renderer.enabled = true;
														ltr_choices [x].collider.enabled = true;
													}
												}
										}

										// Only tiles with enabled colliders are emptied.
										for (int x = 0; x <= 2; x++) {
												if (ltr [x].collider.enabled)
														ltr [x].renderer.material = empty_box;
										}
								}
						}
				}

				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("main");
				}
		}

		/// <summary>
		/// Coins are animated one after another, each step half a second apart, and destroyed in
		/// turn.
		/// </summary>
		void anim1() {
				coins[0].animation.Play();
				Invoke("anim2", 0.5f);
		}

		void anim2() {
				Destroy(coins[0]);
				coins[1].animation.Play();
				Invoke("anim3", 0.5f);
		}

		void anim3() {
				Destroy(coins[1]);
				coins[2].animation.Play();
				Invoke("anim4", 0.5f);
		}

		void anim4() {
				Destroy(coins[2]);
				coins[3].animation.Play();
				Invoke("anim5", 0.5f);
		}

		void anim5() {
				Destroy(coins[3]);
				coins[4].animation.Play();
				Invoke("anim6", 0.5f);
		}

		void anim6() {
				Destroy(coins[4]);
				// Matches the +5 already written to the database.
				num_coin += 5;
		}

		/// <summary>
		/// Writes the time left and the displayed coin count back to the profile.
		/// </summary>
		void OnApplicationPause ()
		{
				dbAccess db = GetComponent<dbAccess> ();
				db.OpenDB ("bugtong.db");
				db.BasicQuery ("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString ("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
				db.CloseDB ();
		}

		void OnApplicationQuit ()
		{
				dbAccess db = GetComponent<dbAccess> ();
				db.OpenDB ("bugtong.db");
				db.BasicQuery ("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString ("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				db.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
				db.CloseDB ();
		}

		/// <summary>
		/// Registers the next riddle with the current time left if the profile has no score row for
		/// it.
		/// </summary>
		void sunod() {
				rand ();
				dbAccess db = GetComponent<dbAccess> ();
				db.OpenDB ("bugtong.db");
				ArrayList exist = db.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString ());

				if (exist.Count < 1) {
						db.BasicQuery ("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values(" + profile_check.user_id.ToString () + ", " + bugtong_nxt + ", '" + myTimer.ToString ("F0") + "', 'Active')");
						db.CloseDB ();
				} else {
						db.CloseDB ();
				}
		}

		/// <summary>
		/// Redraws recursively while the pick is riddle 28 or already Deactive; the range excludes
		/// bgtLast itself.
		/// </summary>
		void rand() {
				bugtong_nxt = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);
				if (bugtong_nxt == bugtong_id) {
						rand ();
				} else {
						dbAccess db = GetComponent<dbAccess> ();
						db.OpenDB ("bugtong.db");
						ArrayList deactive = db.SingleSelectWhereThree ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'", "bugtong" + level + "_id", "=", bugtong_nxt.ToString ());
						db.CloseDB ();

						if (deactive.Count > 0) {
								rand ();
						}
				}
		}

		/// <summary>
		/// At 50 or more solved riddles, loads FindTheDiff; the next riddle is chosen either way.
		/// </summary>
		void chkBgtNum() {
				dbAccess db = GetComponent<dbAccess> ();
				db.OpenDB ("bugtong.db");
				ArrayList deactive = db.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");
				db.CloseDB ();
				
				if (deactive.Count >= 50) {
						Application.LoadLevel("FindTheDiff");
				}
				
				sunod();
		}
}
