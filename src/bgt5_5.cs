using UnityEngine;
using System.Collections;
 
/// <summary>
/// One riddle screen: loads riddle text, answer, coins and saved time from the local database,
/// counts down, and checks the six letter boxes every frame.
/// </summary>
public class bgt5_5 : MonoBehaviour {
	public TextMesh txtBugtong1;
	private string bugtong1;
	private string word1;
	private string ans;	
	public static string profile_id;
	public TextMesh txtCoins;
	public TextMesh txtSeconds, txtSec;
	public Material empty_box;
	public GameObject[] ltr = new GameObject[6];
	public GameObject correct_bg;
	public static int num_coin;
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public static float myTimer = 150f;
	private bool timer_start = true;	
	private bool anim_start = true;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public GameObject[] ltr_choices = new GameObject[8];
	public static bool audio_wrong = true;
	public static int level;
	public AudioClip narrator, wrong, correct;

	void Start () {
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
	
		level = 5; bugtong_id = 5;
		if (profile_check.narr_audio == true)
		AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
		dbAccess dbquery = GetComponent<dbAccess>();
		dbquery.OpenDB("bugtong.db");
		ArrayList bugtong1_arr = new ArrayList();
		// Row layout relied on: index 1 is the riddle text, index 2 the answer word.
		bugtong1_arr = dbquery.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		bugtong1 = bugtong1_arr[1].ToString();
		// The stored text marks line breaks with the token "LINE".
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1 = bugtong1_arr[2].ToString();
		ArrayList profile_id_arr = new ArrayList();
		profile_id_arr = dbquery.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		// Coins come from column 3 and the profile id from column 0 of the one profile whose
		// status is 'Active'.
		num_coin = int.Parse(profile_id_arr[3].ToString()); 
		profile_id = profile_id_arr[0].ToString();
		ArrayList timer_arr = new ArrayList();
		// The score row for this profile and riddle must already exist; column 3 holds the
		// remaining seconds, so the countdown resumes where it stopped.
		timer_arr = dbquery.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(timer_arr[3].ToString());
		dbquery.CloseDB();	
	}
	 
	void Update () {
		txtCoins.text = num_coin.ToString();
		// Music is turned down to half while a one-shot clip plays and set back once that clip
		// object is gone.
		if (GameObject.Find ("One shot audio") == null) 
		GetComponent<AudioSource>().volume = 0.5f;
		if (timer_start == true){
			if (myTimer > 0) {
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			// Runs again each frame until the scene change takes effect, so the updates below can
			// repeat; on timeout the saved time goes back to the full 150 seconds.
			if (myTimer <= 0) {
				Application.LoadLevel("timesup");
				dbAccess dbquery = GetComponent<dbAccess>();
				dbquery.OpenDB("bugtong.db");
				dbquery.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				dbquery.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
		 		dbquery.CloseDB();
			}
		}
		// The answer is built from the first character of each box's material name, so letter
		// materials must be named starting with their letter.
		ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1) + ltr[4].renderer.material.name.Substring(0,1) + ltr[5].renderer.material.name.Substring(0,1);
		if (ans == word1) {			
			// Time.time grows, so the Lerp factor reaches 1 after 200 seconds of play; before that
			// the panel eases toward its target each frame.
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325e-007f, -6.589573e-007f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			// anim_start limits the award to the first frame the answer matches: plus 5 points,
			// the riddle marked 'Deactive', and the time left saved.
			if (anim_start == true) {
				dbAccess dbquery = GetComponent<dbAccess>();
				dbquery.OpenDB("bugtong.db");
				dbquery.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				dbquery.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				dbquery.CloseDB();
				chkBgtNum();
				Invoke ("anim1", 1.0f);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			// audio_wrong gates both sounds so each plays once until a letter is taken back.
			if (audio_wrong == true)
			{
				audio.Stop();
				AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if (audio_wrong == true) {		
			// Only when all six boxes are filled is the answer wrong; then every placed choice is shown
			// again and every box still clickable is emptied, while boxes locked by a hint keep
			// their letter.
			if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" && ltr[5].renderer.material.name.Substring(0,9) != "empty_box")
			{
				AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);
				bgt5_5_ltr_click.counter=0;
				for(int i = 0; i <= 7;i++)
				{
					for(int s = 0; s <= ltr.Length - 1; s++)
					{
						if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1))
						{
							ltr_choices[i].renderer.enabled = true;
							ltr_choices[i].collider.enabled = true;
						}
					}
				}
				for(int i = 0; i <= 5; i++)
				{
					if(ltr[i].collider.enabled==true)
					ltr[i].renderer.material = empty_box;
				}
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		Application.LoadLevel ("main");
	}

	/// <summary>
	/// anim1 to anim6 run a chain 0.5 s apart: each destroys the previous coin and plays the next;
	/// only the last adds 5 to the shown count.
	/// </summary>
	private void anim1(){
		coins[0].animation.Play();
		Invoke ("anim2", 0.5f);
		}
	private void anim2(){
		Destroy (coins[0]);
		coins[1].animation.Play();
		Invoke ("anim3", 0.5f);
		}
	private void anim3(){
		Destroy (coins[1]);
		coins[2].animation.Play();
		Invoke ("anim4", 0.5f);
		}
	private void anim4(){
		Destroy (coins[2]);
		coins[3].animation.Play();
		Invoke ("anim5", 0.5f);
		}
	private void anim5(){
		Destroy (coins[3]);
		coins[4].animation.Play();
		Invoke ("anim6", 0.5f);
		}
	private void anim6(){
		Destroy (coins[4]);
		num_coin += 5;
		}	
	/// <summary>
	/// Saves the remaining time and the shown coin text, so the saved coins match what the player
	/// last saw.
	/// </summary>
	void OnApplicationPause(){
			dbAccess dbquery = GetComponent<dbAccess>();
			dbquery.OpenDB("bugtong.db");
			dbquery.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
			dbquery.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
			dbquery.CloseDB();
		}
	void OnApplicationQuit(){
			dbAccess dbquery = GetComponent<dbAccess>();
			dbquery.OpenDB("bugtong.db");
			dbquery.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
			dbquery.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
			dbquery.CloseDB();
		}
	/// <summary>
	/// Picks the next riddle and creates an 'Active' score row for it if none exists, carrying over
	/// the current time.
	/// </summary>
	void sunod(){
		rand ();
		ArrayList arr_score_exist = new ArrayList();
		dbAccess dbquery = GetComponent<dbAccess>();
		dbquery.OpenDB("bugtong.db");
		arr_score_exist = dbquery.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),"bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			if(arr_score_exist.Count<1)
			{
				dbquery.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			 	dbquery.CloseDB();
			}
			else
			dbquery.CloseDB();
	}

	/// <summary>
	/// Draws until it finds an id other than this one that is not solved; Random.Range with ints
	/// excludes bgtLast, giving 1 to bgtLast-1.
	/// </summary>
	void rand(){
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id)
		rand();
		else
		{
			ArrayList arr_score_exist = new ArrayList();
			dbAccess dbquery = GetComponent<dbAccess>();
			dbquery.OpenDB("bugtong.db");
			arr_score_exist = dbquery.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),"score"+level+"_status", "=", "'Deactive'","bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			dbquery.CloseDB();
			if (arr_score_exist.Count>0)
			rand ();
		}
	}

	/// <summary>
	/// Fifty or more solved riddles in this level load the Finish scene; the next riddle is still
	/// picked afterwards.
	/// </summary>
	private void chkBgtNum()
	{
		ArrayList arr_score_pass = new ArrayList();
		dbAccess dbquery = GetComponent<dbAccess>();
		dbquery.OpenDB("bugtong.db");
		arr_score_pass = dbquery.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),"score"+level+"_status", "=", "'Deactive'");
			dbquery.CloseDB();
			if(arr_score_pass.Count>=50)
			Application.LoadLevel("Finish");
		sunod ();
	}
}
