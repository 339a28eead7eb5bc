using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt23 : MonoBehaviour {

	public TextMesh txtBugtong1;

	public Material empty_box;
	
	private string bugtong1;
	private string word1;
	private string ans;
	
	public TextMesh txtCoins;
	public TextMesh txtSeconds;
	public TextMesh txtSec;
	
	public static float myTimer = 350f;
	
	public GameObject correct_bg;
	
	public static bool audio_wrong = true;
	
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id;
	public static int bugtong_nxt;
	
	public static int level;
	
	public AudioClip narrator;
	public AudioClip wrong;
	public AudioClip correct;
	
	private bool timer_start = true;
	public GameObject[] ltr = new GameObject[6];
	
	private bool anim_start = true;
	public GameObject[] coins = new GameObject[5];
	
	public ParticleSystem[] conf = new ParticleSystem[3];
	
	public GameObject[] ltr_choices = new GameObject[8];
	
	
	// Use this for initialization
	
	void Start () {
		
		Screen.SetResolution(480, 800, true);
		
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		
		level = 1;
		bugtong_id = 23;
		
		if(profile_check.narr_audio == true){
			AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);	
		}
		
		
		dbAccess dbAccess;
		dbAccess = GetComponent<dbAccess>();
		
		dbAccess.OpenDB("bugtong.db");			//open database
		
		
		ArrayList selection = dbAccess.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		
		bugtong1 = selection[1].ToString();
		txtBugtong1.text = (bugtong1.Replace("LINE","\n"));

		//2
		word1 = selection[2].ToString();
		
		
		
		
		selection = dbAccess.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		
		//3
		num_coin = int.Parse(selection[3].ToString());
		
		profile_id = selection[0].ToString();
		
		selection = dbAccess.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		
		//3
		myTimer = float.Parse(selection[3].ToString());
		

		
		dbAccess.CloseDB();	
	}
	
	// Update is called once per frame
	void Update () {
		
		txtCoins.text = num_coin.ToString();
		
		audio.volume = .5f;
		
				
		if(GameObject.Find("One shot audio")==false){
			audio.volume = .5f;
		}
		
		
		
		if(timer_start == true){
			if(myTimer>0) {
				myTimer -= Time.deltaTime;
      			txtSeconds.text = myTimer.ToString("F0");
			}
			
			if(myTimer<=0){
				Application.LoadLevel("timesup");
				
				
				dbAccess dbAccess;
				dbAccess = GetComponent<dbAccess>();
				
				
				dbAccess.OpenDB("bugtong.db");			//open database
				dbAccess.BasicQuery("update level"+level+"_score set score"+level+"_time = (350) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				
				
				dbAccess.BasicQuery("update player_profile set profile_remain_points = (0) where profile_id = "+profile_id);
				
				dbAccess.CloseDB();	
				
			}
		}
		
		ans = (ltr[0].renderer.material.name).Substring(0,1)+
				(ltr[1].renderer.material.name).Substring(0,1)+
				(ltr[2].renderer.material.name).Substring(0,1)+
				(ltr[3].renderer.material.name).Substring(0,1)+
				(ltr[4].renderer.material.name).Substring(0,1)+
				(ltr[5].renderer.material.name).Substring(0,1);
		
		if(ans == word1){
			correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3(-4.8325e-07f,-6.589573e-07f,-.5258341F), Time.time * .005f);
			timer_start = false;
			
			if(anim_start == true){
				
				dbAccess dbAccess;
				dbAccess = GetComponent<dbAccess>();
				
				
				dbAccess.OpenDB("bugtong.db");			//open database
				
				dbAccess.BasicQuery("update player_profile set profile_total_points = (profile_total_points + "+(5)+"), profile_remain_points = (profile_remain_points + "+(5)+") where profile_id = "+profile_id+"");
				dbAccess.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				dbAccess.CloseDB();
				
				chkBgtNum();
				
				Invoke("anim1",1f);
				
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
		}else if(audio_wrong == true && (ltr[0].renderer.material.name).Substring(0,9)!="empty_box" && (ltr[1].renderer.material.name).Substring(0,9)!="empty_box"
		&& (ltr[2].renderer.material.name).Substring(0,9)!="empty_box" && (ltr[3].renderer.material.name).Substring(0,9)!="empty_box"
		&& (ltr[4].renderer.material.name).Substring(0,9)!="empty_box" && (ltr[5].renderer.material.name).Substring(0,9)!="empty_box" ){
			
			AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
			
			
			bgt23_ltr_click.counter = 0;
			
			for(int a=0; a<=7; a++){
				for(int s = 0; s <= ltr.Length - 1; s++) {
					if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[a].renderer.material.name.Substring(0,1)) {
						ltr_choices[a].renderer.enabled = true;
						ltr_choices[a].collider.enabled = true;
					}
				}
			}
			
			for(int b=0; b<=5; b++){
				if(ltr[b].collider.enabled==true){
					ltr[b].renderer.material = empty_box;
				}
				
				
			}
		}
		
		//checks if ESC is pressed
		if(Input.GetKeyDown("escape")){
			Application.LoadLevel("main");
		}
	}
	
	void anim1(){
		coins[0].animation.Play();
		Invoke("anim2",.5f);
	}
	
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",.5f);
	}
	
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",.5f);
	}
	
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",.5f);
	}
	
	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",.5f);
	}
	
	void anim6(){
		Destroy(coins[4]);
		num_coin = num_coin + 5;
	}
	
	void OnApplicationPause(){
		
		dbAccess dbAccess;
		dbAccess = GetComponent<dbAccess>();
				
		dbAccess.OpenDB("bugtong.db");			//open database
		dbAccess.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		dbAccess.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		dbAccess.CloseDB();
		
		
	}
	
	void OnApplicationQuit(){
		
		dbAccess dbAccess;
		dbAccess = GetComponent<dbAccess>();
		
		dbAccess.OpenDB("bugtong.db");			//open database
		dbAccess.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		dbAccess.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id);
		dbAccess.CloseDB();
		
	}
	
	void sunod(){
		rand();
		
		dbAccess dbAccess;
		dbAccess = GetComponent<dbAccess>();
		
		dbAccess.OpenDB("bugtong.db");//open database
		
		ArrayList a = dbAccess.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		
		if(a.Count < 1){
			dbAccess.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			dbAccess.CloseDB();
		}else{
			dbAccess.CloseDB();
		}

	}
	
	void rand(){
		bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
		
		if(bugtong_nxt==bugtong_id){
			rand();
		}else{
			
			dbAccess dbAccess;
			dbAccess = GetComponent<dbAccess>();
		
			dbAccess.OpenDB("bugtong.db");//open database
			
			ArrayList a = dbAccess.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			
			dbAccess.CloseDB();
			
			if(a.Count > 0){
				rand();
			}
		
		}
	}
	
	void chkBgtNum(){
		
		dbAccess dbAccess;
		dbAccess = GetComponent<dbAccess>();
	
		dbAccess.OpenDB("bugtong.db");//open database
		
		ArrayList a = dbAccess.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		
		dbAccess.CloseDB();
		
		if(a.Count >= 50){
			Application.LoadLevel("BatoPik");
		}
		
		sunod();

	}
	
}
