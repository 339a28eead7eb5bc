using UnityEngine;
using System.Collections;

public class bgt5_8 : MonoBehaviour {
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
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	public static int level;
	bool timer_start = true;
	bool anim_start = true;
	public static float myTimer = 150f;
	public static bool audio_wrong = true;
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] coins = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];

	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level = 5;
		bugtong_id = 8;
		
		if(profile_check.narr_audio == true){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
		}
		
		dbAccess script = GetComponent<dbAccess>();
		script.OpenDB("bugtong.db");
		
		ArrayList result = script.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
		bugtong1 = result[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE", "\n");
		
		word1 = result[2].ToString();
		
		//for player_profile
		result = script.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
		num_coin = int.Parse(result[3].ToString());
		profile_id = result[0].ToString();
		
		//timer for a specific bugtong id
		result = script.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_id, 
		"bugtong"+level+"_id", "=", bugtong_id.ToString());
		myTimer = float.Parse(result[3].ToString());
	script.CloseDB();}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = num_coin.ToString();
		if(!GameObject.Find("One shot audio")){
			audio.volume = 0.5f;
		}
		if(timer_start == true){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			if(myTimer <= 0){
				Application.LoadLevel("timesup");
				dbAccess script = GetComponent<dbAccess>();
				script.OpenDB("bugtong.db");
				script.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				script.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
				script.CloseDB();
			}	
		}
		
		ans = ltr[0].renderer.material.name.Substring(0, 1)+ltr[1].renderer.material.name.Substring(0, 1)+
			  ltr[2].renderer.material.name.Substring(0, 1)+ltr[3].renderer.material.name.Substring(0, 1)+
			  ltr[4].renderer.material.name.Substring(0, 1)+ltr[5].renderer.material.name.Substring(0, 1)+
			  ltr[6].renderer.material.name.Substring(0, 1);
		if(ans == word1){
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position,
				new Vector3(-4.8325e-07f, -6.589573e-07f, -0.5258341f), Time.time * 0.005f);
			timer_start = false;
			if(anim_start == true){
				//addition of the coins
				dbAccess script = GetComponent<dbAccess>();
				script.OpenDB("bugtong.db");
				script.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5)"+" where profile_id = "+profile_id+"");
				script.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' "+
				"where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				script.CloseDB();
				
				chkBgtNum();
				Invoke("anim1", 1);
			}
			
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			if(audio_wrong == true){
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
		}
		else if(audio_wrong == true && ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[3].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[4].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[5].renderer.material.name.Substring(0, 9) != "empty_box" &&
				ltr[6].renderer.material.name.Substring(0, 9) != "empty_box"){
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			bgt5_8_ltr_click.counter = 0;
			for(int i=0; i<=7; i++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
						ltr_choices[i].renderer.enabled = true;
						ltr_choices[i].collider.enabled = true;
					}
				}
			}
			for(int i=0; i<= 6; i++){
				if(ltr[i].collider.enabled == true){
					ltr[i].renderer.material = empty_box;
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("main");
		}
	}
	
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
		num_coin+=5;
	}
	
	void OnApplicationPause(){
		dbAccess script = GetComponent<dbAccess>();
		script.OpenDB("bugtong.db");
		script.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		script.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		script.CloseDB();
	}
	
	void OnApplicationQuit(){
		dbAccess script = GetComponent<dbAccess>();
		script.OpenDB("bugtong.db");
		script.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		script.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
		script.CloseDB();
	}
	
	void sunod(){
		rand();
		dbAccess script = GetComponent<dbAccess>();
		script.OpenDB("bugtong.db");
		ArrayList result2 = script.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), 
		"bugtong"+level+"_id", "=", bugtong_nxt.ToString());
		
		if(result2.Count<1){
			script.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			script.CloseDB();
		}
		else{
			script.CloseDB();
		}
	}
	
	void rand(){
		bugtong_nxt = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
		if(bugtong_nxt == bugtong_id){
			rand();
		}
		else{
			dbAccess script = GetComponent<dbAccess>();
			script.OpenDB("bugtong.db");
			ArrayList result = script.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			script.CloseDB();
			if(result.Count > 0){
				rand();
			}
		}
	}
		
	void chkBgtNum(){
		dbAccess script = GetComponent<dbAccess>();
		script.OpenDB("bugtong.db");
		ArrayList result1 = script.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
		"score"+level+"_status", "=", "'Deactive'");
		script.CloseDB();

		if(result1.Count>=50){
			Application.LoadLevel("Finish");
		}
		
		sunod();
	}
}
