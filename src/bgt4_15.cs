/*
 * Controller for a seven-slot riddle scene, level 4 and riddle 15. Start reads the riddle text,
 * the answer word, the active player's id and coins, and the stored timer from bugtong.db. Each
 * frame Update counts the timer down and spells a guess from the first letter of each slot's
 * material name. A correct guess is rewarded once: points are added, the score row is marked
 * Deactive, the next riddle is picked and a chain of coin animations starts. A full but wrong
 * guess plays a sound and sends the slot letters back to the board.
 */
using UnityEngine;
using System.Collections;

public class bgt4_15 : MonoBehaviour
{
		public TextMesh txtBugtong1;
		private string bugtong1;
		private string word1;
		private string ans;

		public TextMesh txtCoins;
		public TextMesh txtSeconds;
		public TextMesh txtSec;

		public GameObject correct_bg;
	
		public Material empty_box;

		/// <summary>
		/// Id of the player_profile row whose status is 'Active'. It is read in Start and joined
		/// into every score and coin query below.
		/// </summary>
		public static string profile_id;

		/// <summary>
		/// Coin balance shown in txtCoins: the hint scripts subtract 4 per use, and anim6 adds 5
		/// after a correct answer.
		/// </summary>
		public static int num_coin;

		public static int bugtong_id;
		/// <summary>
		/// Riddle id picked by rand after a correct answer; bgt4_15_susunod loads its scene.
		/// </summary>
		public static int bugtong_nxt;
		public static int level;

		public AudioClip narrator;
		public AudioClip wrong;
		public AudioClip correct;

		/// <summary>
		/// Cleared when the answer is correct, which stops the countdown.
		/// </summary>
		private bool timer_start = true;
		/// <summary>
		/// Guards the one-time reward: it is cleared at the end of the first correct frame, so the
		/// database writes and the coin chain are not repeated on later frames.
		/// </summary>
		private bool anim_start = true;

		/// <summary>
		/// Replaced in Start by the stored time; 200 is also the time written back when it runs
		/// out.
		/// </summary>
		public static float myTimer = 200;
		/// <summary>
		/// The correct clip plays only while this is true and then clears it; bgt4_15_ltr_retrieve
		/// and bgt4_15_susunod set it back to true.
		/// </summary>
		public static bool audio_wrong = true;
	
		public GameObject[] ltr = new GameObject[7];
		public GameObject[] coins = new GameObject[5];
		public ParticleSystem[] conf = new ParticleSystem[3];
		/// <summary>
		/// Eight choices on the board, one more than the seven slots.
		/// </summary>
		public GameObject[] ltr_choices = new GameObject[8];

		// Use this for initialization
		void Start ()
		{
				Screen.SetResolution (480, 800, true);

				txtCoins.renderer.material.color = Color.black;
				txtSeconds.renderer.material.color = Color.black;
				txtSec.renderer.material.color = Color.black;

				level = 4;
				bugtong_id = 15;

				if (profile_check.narr_audio) {
						AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
				}

				dbAccess dbManager = GetComponent<dbAccess> ();
				dbManager.OpenDB ("bugtong.db");

				// Columns by index: 1 is the riddle text, where LINE marks a line break, and 2 is
				// the answer word that Update compares against.
				ArrayList bugtong = dbManager.SingleSelectWhere ("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString ());

				bugtong1 = bugtong [1].ToString ();
				txtBugtong1.text = bugtong1.Replace ("LINE", "\n");

				word1 = bugtong [2].ToString ();

				// The list is reused for the active profile row: column 0 is its id and column 3
				// its coin balance.
				bugtong = dbManager.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");

				num_coin = int.Parse (bugtong [3].ToString ());

				profile_id = bugtong [0].ToString ();

				// The player's score row for this riddle supplies column 3, so the countdown
				// continues from the stored value rather than from 200.
				bugtong = dbManager.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString ());

				myTimer = float.Parse (bugtong [3].ToString ());

				dbManager.CloseDB ();
		}
	
		// Update is called once per frame
		void Update ()
		{
				txtCoins.text = num_coin.ToString ();

				// PlayClipAtPoint creates a temporary object named "One shot audio"; once none
				// exists, the scene's own audio source is set to half volume.
				if (!GameObject.Find ("One shot audio")) {
						audio.volume = 0.5f;
				}

				if (timer_start) {
						if (myTimer > 0.0f) {
								myTimer -= Time.deltaTime;
								txtSeconds.text = myTimer.ToString ("F0");
						}
		
						// The scene change is requested first, but the writes below still run in
						// this same call and store 200 as the riddle's time.
						if (myTimer <= 0.0f) {
								Application.LoadLevel ("timesup");
				
								dbAccess dbManager1 = GetComponent<dbAccess> ();
				
								dbManager1.OpenDB ("bugtong.db");
								dbManager1.BasicQuery ("update level" + level + "_score set score" + level + "_time = (200) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
								dbManager1.BasicQuery ("update player_profile set profile_remain_points = levelscore3 where profile_id = " + profile_id);
								dbManager1.CloseDB ();
						}
				} 

				// Slots whose materials begin with a, b, c, d, e, f and g give "abcdefg"; an empty
				// slot contributes 'e' from empty_box.
				ans = ltr [0].renderer.material.name.Substring (0, 1) + ltr [1].renderer.material.name.Substring (0, 1) + ltr [2].renderer.material.name.Substring (0, 1) + ltr [3].renderer.material.name.Substring (0, 1) + ltr [4].renderer.material.name.Substring (0, 1) + ltr [5].renderer.material.name.Substring (0, 1) + ltr [6].renderer.material.name.Substring (0, 1);

				if (ans == word1) {
						// Lerp clamps t at 1, so the banner creeps toward the target and sits on
						// it once Time.time * 0.005 reaches 1, which is 200 seconds after play
						// began.
						correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3 (-4.8325e-07F, -6.589573e-07F, -0.5258341F), Time.time * 0.005F);
						timer_start = false;

						if (anim_start) {
								dbAccess dbManager = GetComponent<dbAccess> ();
								dbManager.OpenDB ("bugtong.db");

								// The database gains 5 here, while num_coin on screen gains its 5
								// later in anim6.
								dbManager.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
		
								// Marking the row Deactive records the riddle as solved; rand,
								// chkBgtNum and both skip scripts look for Deactive rows.
								dbManager.BasicQuery ("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString ("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
		
								dbManager.CloseDB ();

								// Called after CloseDB because chkBgtNum opens its own connection.
								chkBgtNum ();

								// anim1 runs after 1 s and each later step after another 0.5 s, so
								// anim6 adds the coins at about 3.5 s.
								Invoke ("anim1", 1);	
						}

						conf [0].enableEmission = true;
						conf [1].enableEmission = true;
						conf [2].enableEmission = true;

						if (audio_wrong) {
								audio.Stop ();
								AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
								audio_wrong = false;
						}

						anim_start = false;
				} 

				else if (audio_wrong && ltr [0].renderer.material.name.Substring (0, 9) != "empty_box" && ltr [1].renderer.material.name.Substring (0, 9) != "empty_box" && ltr [2].renderer.material.name.Substring (0, 9) != "empty_box" && ltr [3].renderer.material.name.Substring (0, 9) != "empty_box" && ltr [4].renderer.material.name.Substring (0, 9) != "empty_box" && ltr [5].renderer.material.name.Substring (0, 9) != "empty_box" && ltr [6].renderer.material.name.Substring (0, 9) != "empty_box") {
						// Reached only when the guess is wrong, audio_wrong is true and none of
						// the seven slots holds empty_box.
						AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);
						
						// Resets the shared counter that bgt4_15_ltr_click raises up to 4.
						bgt4_15_ltr_click.counter = 0;
						
						// A choice is shown again when a slot with an enabled collider holds its
						// letter. Slots filled by bgt4_15_hint_add have disabled colliders, so
						// hinted letters stay where they are.
						for (int i = 0; i <= 7; i++) {
								for (int s = 0; s <= ltr.Length - 1; s++) {
									if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
										ltr_choices [i].renderer.enabled = true;
										ltr_choices [i].collider.enabled = true;
									}
								}
						}
						
						// Only slots with enabled colliders are emptied, so hinted letters remain
						// and the next frame no longer sees a full guess.
						for (int i = 0; i <= 6; i++) {
								if (ltr [i].collider.enabled) {
										ltr [i].renderer.material = empty_box;
								}
						}
				}

				// Android's back button also reports KeyCode.Escape.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("main");
				}
		}

		/// <summary>
		/// Each step plays one coin's animation and schedules the next step 0.5 s later; the
		/// following step destroys that coin.
		/// </summary>
		private void anim1 ()
		{
				coins [0].animation.Play ();
				Invoke ("anim2", 0.5f);
		}

		private void anim2 ()
		{
				Destroy (coins [0]);
				coins [1].animation.Play ();
				Invoke ("anim3", 0.5f);
		}

		private void anim3 ()
		{
				Destroy (coins [1]);
				coins [2].animation.Play ();
				Invoke ("anim4", 0.5f);
		}

		private void anim4 ()
		{
				Destroy (coins [2]);
				coins [3].animation.Play ();
				Invoke ("anim5", 0.5f);
		}

		private void anim5 ()
		{
				Destroy (coins [3]);
				coins [4].animation.Play ();
				Invoke ("anim6", 0.5f);
		}

		private void anim6 ()
		{
				Destroy (coins [4]);
				// Only this last step changes num_coin, matching the 5 points added in the
				// database when the answer was accepted.
				num_coin = num_coin + 5;
		}

		/// <summary>
		/// Stores the timer as whole seconds and the coin text from txtCoins, which Update keeps
		/// equal to num_coin, so Start reads both back next time.
		/// </summary>
		void OnApplicationPause ()
		{
				dbAccess dbManager = GetComponent<dbAccess> ();
				dbManager.OpenDB ("bugtong.db");
				dbManager.BasicQuery ("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString ("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				dbManager.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
				dbManager.CloseDB ();
		}

		/// <summary>
		/// Performs the same two writes as OnApplicationPause, this time when the application
		/// quits.
		/// </summary>
		void OnApplicationQuit ()
		{
				dbAccess dbManager = GetComponent<dbAccess> ();
				dbManager.OpenDB ("bugtong.db");
				dbManager.BasicQuery ("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString ("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
				dbManager.BasicQuery ("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id + "");
				dbManager.CloseDB ();
		}

		/// <summary>
		/// Picks the next riddle through rand, then inserts an 'Active' score row for it with the
		/// current time only if this user has none.
		/// </summary>
		void sunod ()
		{
				rand ();

				dbAccess dbManager = GetComponent<dbAccess> ();
				dbManager.OpenDB ("bugtong.db");
		
				ArrayList match = dbManager.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "bugtong" + level + "_id", "=", bugtong_nxt.ToString ());
		
				if (match.Count < 1) {
						dbManager.BasicQuery ("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)" + "values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString ("F0") + "', 'Active')");
		
						dbManager.CloseDB ();
				} else {
						dbManager.CloseDB ();
				}
		}

		/// <summary>
		/// Draws candidates until one differs from this riddle and has no Deactive row for the
		/// user. Each retry is a recursive call, and bugtong_nxt keeps the last draw.
		/// </summary>
		void rand ()
		{
				bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);

				if (bugtong_nxt == bugtong_id) {
						rand ();
				} else {
						dbAccess dbManager = GetComponent<dbAccess> ();
						dbManager.OpenDB ("bugtong.db");
						
						ArrayList match1 = dbManager.SingleSelectWhereThree ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score" + level + "_status", "=", "'Deactive'", "bugtong" + level + "_id", "=", bugtong_nxt.ToString ());
						dbManager.CloseDB ();
						
						if (match1.Count > 0) {
								rand ();
						}
				}
		}

		/// <summary>
		/// Counts this user's Deactive rows on the level; at 50 or more it requests the ChooseOne
		/// scene, and sunod still runs afterwards in the same call.
		/// </summary>
		private void chkBgtNum ()
		{
				dbAccess dbManager = GetComponent<dbAccess> ();
				dbManager.OpenDB ("bugtong.db");
				
				ArrayList match3 = dbManager.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score" + level + "_status", "=", "'Deactive'");
				
				dbManager.CloseDB ();
				
				if (match3.Count >= 50) {
						Application.LoadLevel ("ChooseOne");
				}

				sunod ();
		}
}
