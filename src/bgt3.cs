/*
 * Runs one letter-slot puzzle. Start loads the prompt, the answer word, the active profile's coins
 * and the saved remaining time from bugtong.db. Update counts the time down, spells the answer
 * from the slot materials and compares it with the stored word. The first matching frame awards
 * points, marks the puzzle 'Deactive', seeds the next puzzle through chkBgtNum, sunod and rand,
 * and starts the anim1 to anim6 coin chain. Its static fields are shared with the hint, click,
 * retrieve, skip and next-button scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt3 : MonoBehaviour
{
	public TextMesh txtBugtong1;
	public Material empty_box;
	string bugtong1;
	string word1;
	string ans;
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	public GameObject correct_bg;
	public static string profile_id;
	public static float myTimer = 350f;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	/// <summary>
	/// Plays the correct sound only once and gates the wrong-answer reset. bgt3_ltr_retrieve and
	/// bgt3_susunod set it back to true, which matters because statics keep their value across
	/// scene loads.
	/// </summary>
	public static bool audio_wrong = true;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	private bool timer_start = true;
	/// <summary>
	/// Keeps the database award and the animation to the first matching frame, because the match
	/// still holds on every later frame.
	/// </summary>
	private bool anim_start = true;

	public GameObject[] ltr = new GameObject[6];
	public GameObject[] coins = new GameObject[5];
	public  ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];

	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 1;
		bugtong_id = 3;
		if (profile_check.narr_audio) {
			AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
		}
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		// Read by position: index 1 is the prompt, with LINE markers turned into newlines, and
		// index 2 is the answer word.
		ArrayList bugtong = db.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		bugtong1 = bugtong[1].ToString ();
		txtBugtong1.text = bugtong1.Replace ("LINE", "\n");
		word1 = bugtong[2].ToString();
		bugtong = db.SingleSelectWhere ("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse (bugtong [3].ToString());
		profile_id = bugtong [0].ToString();
		bugtong = db.SingleSelectWhereTwo ("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
		// Resumes from this profile's stored time for the puzzle, so the score row must already
		// exist.
		myTimer= float.Parse (bugtong [3].ToString ());
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString ();

		audio.volume = 0.5f;
		if (!GameObject.Find ("One shot audio")) {
			audio.volume = 0.5f;
		}

		if (timer_start) {
			if (myTimer>0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString ("F0");
			}
			if (myTimer <= 0) {
				Application.LoadLevel("timesup");
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				db.CloseDB();
			}
		}

		// Renderer.material returns an instance whose name gets an ' (Instance)' suffix, so only
		// the first character counts. Materials a, b, c, d, e, f give 'abcdef', and an empty slot
		// adds the 'e' of empty_box.
		ans = ltr[0].renderer.material.name.Substring(0,1)+
					ltr[1].renderer.material.name.Substring(0,1)+
					ltr[2].renderer.material.name.Substring(0,1)+
					ltr[3].renderer.material.name.Substring(0,1)+
					ltr[4].renderer.material.name.Substring(0,1)+
					ltr[5].renderer.material.name.Substring(0,1);

		if (ans == word1) {
			// The lerp fraction is Time.time * 0.005. At 20 seconds after startup the object
			// covers 10% of the remaining distance per frame, and from 200 seconds on it jumps
			// straight into place.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3 (-4.8325E-07f,-6.589573E-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			if (anim_start) {
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
				db.BasicQuery ("update level"+level+"_score set score"+level+"_time = " + myTimer.ToString ("F0") + ", score"+level+"_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
				db.CloseDB ();
				// Runs after the 'Deactive' update, so this puzzle is already marked when
				// chkBgtNum counts and rand filters.
				chkBgtNum ();

				Invoke("anim1",1f);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;

			if (audio_wrong) {
				audio.Stop ();
				AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;

		} else {

			if (audio_wrong) {
				// Fires only when all six slots are filled. Substring(0,9) needs every material
				// name to have at least nine characters.
				if (ltr[0].renderer.material.name.Substring(0,9) != "empty_box"&&
				    ltr[1].renderer.material.name.Substring(0,9) != "empty_box"&&
				    ltr[2].renderer.material.name.Substring(0,9) != "empty_box"&&
				    ltr[3].renderer.material.name.Substring(0,9) != "empty_box"&&
				    ltr[4].renderer.material.name.Substring(0,9) != "empty_box"&&
				        ltr[5].renderer.material.name.Substring(0,9) != "empty_box"){
					AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);
					bgt3_ltr_click.counter = 0;
					// Choices whose letter matches any slot that is still clickable are shown
					// again, and then those slots are emptied. Hint slots have their collider off,
					// so they keep their letter.
					for (int i=0 ; i<=ltr_choices.Length-1 ; i++){
						for (int s = 0; s <= ltr.Length - 1; s++) {
							if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
								ltr_choices[i].renderer.enabled = true;
								ltr_choices[i].collider.enabled = true;
							}
						}
					}
					for (int i=0 ; i<=ltr.Length-1 ; i++){
						if (ltr[i].collider.enabled == true){
							ltr[i].renderer.material = empty_box;
						}
					}
				}
			}

		}
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}

	/// <summary>
	/// Every 0.5 seconds the chain destroys one coin and plays the next, so anim6 runs about 3.5
	/// seconds after the match.
	/// </summary>
	void anim1(){
		coins [0].animation.Play ();
		Invoke ("anim2", 0.5f);
	}

	void anim2(){
		Destroy (coins [0]);
		coins [1].animation.Play ();
		Invoke ("anim3", 0.5f);
	}

	void anim3(){
		Destroy (coins [1]);
		coins [2].animation.Play ();
		Invoke ("anim4", 0.5f);
	}

	void anim4(){
		Destroy (coins [2]);
		coins [3].animation.Play ();
		Invoke ("anim5", 0.5f);
	}

	void anim5(){
		Destroy (coins [3]);
		coins [4].animation.Play ();
		Invoke ("anim6", 0.5f);
	}

	void anim6(){
		Destroy (coins [4]);
		// Only the on-screen count changes here; the database already got its 5 points on the
		// first match.
		num_coin = num_coin + 5;
	}

	void OnApplicationPause(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '" + myTimer.ToString ("F0") + "' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB();
	}

	void OnApplicationQuit(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '" + myTimer.ToString ("F0") + "' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
		db.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
		db.CloseDB();
	}

	/// <summary>
	/// Creates an 'Active' score row for the chosen puzzle if none exists, storing the seconds left
	/// now as its starting time. For example, 212.4 seconds left is stored as '212'.
	/// </summary>
	void sunod(){
		rand ();
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList check = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=",bugtong_nxt.ToString());
		if (check.Count < 1) {
			db.BasicQuery ("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)" + 
			               "values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString ("F0") + "', 'Active')");
			db.CloseDB();
		} else {
			db.CloseDB();
		}
	}

	void rand(){
		// Random.Range with integer arguments excludes the maximum, giving 1 to bgtLast - 1. It
		// draws again, recursively, when the pick is the current puzzle or one already solved.
		bugtong_nxt = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id){
			rand ();
		}else{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList check = db.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=",bugtong_nxt.ToString());
			db.CloseDB();
			if (check.Count > 0) {
				rand ();
			}
		}
	}

	/// <summary>
	/// At 50 or more solved puzzles it requests the BatoPik scene, but it still calls sunod.
	/// </summary>
	void chkBgtNum(){
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList check = db.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=","'Deactive'");
		db.CloseDB();
		if (check.Count >= 50) {
			Application.LoadLevel("BatoPik");
		}
		sunod ();
	}
}
