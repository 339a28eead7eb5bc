/*
 * Runs the screen for riddle 28 of level 4. Start reads the riddle text, the answer word, the
 * active profile's coins and the saved countdown from bugtong.db. Update counts down and compares
 * the six slot letters with the answer every frame. On the first matching frame, points are added,
 * the riddle is marked 'Deactive', a random unsolved riddle is registered in bugtong_nxt and coins
 * animate; a full wrong answer returns the unlocked letters. Static fields are shared with the
 * bgt4_28_ helper classes.
 */
using UnityEngine;
using System.Collections;

public class bgt4_28 : MonoBehaviour {

	/// <summary>
	/// Static so other classes can read the seconds left; Start replaces the 200 with the saved
	/// value.
	/// </summary>
	public static float myTimer=200f;
	
	public TextMesh txtBugtong1;
	
	public Material empty_box;
	private bool timer_start=true;
	
	private bool anim_start=true;
	
	/// <summary>
	/// Static so other scripts can set it back to true. While true, wrong answers are checked and
	/// the correct sound can play; playing it sets this to false.
	/// </summary>
	public static bool audio_wrong=true;
	
	private string bugtong1, word1;
	
	public GameObject[] ltr=new GameObject[6];
	
	private string ans;
	
	public TextMesh txtCoins,txtSeconds,txtSec;
	
	public GameObject[] coins=new GameObject[5];
	public ParticleSystem[] conf=new ParticleSystem[3];
	public GameObject correct_bg;
	
	public static string profile_id;
	public static int num_coin;
	public static int bugtong_id, bugtong_nxt;
	public static int level;
	public GameObject[] ltr_choices=new GameObject[8];
	public AudioClip narrator,wrong,correct;
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtCoins.renderer.material.color = Color.black;
		txtSeconds.renderer.material.color = Color.black;
		txtSec.renderer.material.color = Color.black;
		level=4;
		bugtong_id=28;
		
		if(profile_check.narr_audio){
			AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position);
		}
		
		dbAccess db=GetComponent<dbAccess>();
			
		db.OpenDB("bugtong.db");
		
		// Column 1 is the riddle text, where each LINE marker becomes a line break, and column 2
		// is the six-letter word to spell.
		ArrayList item=db.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		
		bugtong1=item[1].ToString();
		txtBugtong1.text=bugtong1.Replace("LINE","\n");
		word1=item[2].ToString();	
		
		item=db.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		// The active profile row supplies coins from column 3 and the id from column 0, which all
		// later queries use.
		num_coin=int.Parse(item[3].ToString());
		profile_id=item[0].ToString();
		
		item=db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		// Resumes from the seconds saved in column 3 of this riddle's score row.
		myTimer=float.Parse(item[3].ToString());
		
		db.CloseDB();
	}
	
	
	void Update () {
		
		txtCoins.text=num_coin.ToString();
		
		
		// Temporary PlayClipAtPoint objects are named One shot audio; with none alive, the scene's
		// own source drops to half volume.
		if(!GameObject.Find("One shot audio")){
			audio.volume=0.5f;
		}
		
		if(timer_start){
			if(myTimer>0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			// When time runs out, the stored time resets to 200 and remaining points are copied
			// from the profile's levelscore3 column.
			if(myTimer<=0){
				Application.LoadLevel("timesup");
				
				dbAccess db=GetComponent<dbAccess>();
				
				db.OpenDB("bugtong.db");
				
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = (200) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				
				db.BasicQuery("update player_profile set profile_remain_points = levelscore3 where profile_id = "+profile_id);
				
				db.CloseDB();
			}
		}
		
		// First character of each of the six material names. Materials p, l, a, n, e, t give
		// planet, and any empty slot adds an e from empty_box.
		ans=ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)+ltr[2].renderer.material.name.Substring(0,1)+ltr[3].renderer.material.name.Substring(0,1)+ltr[4].renderer.material.name.Substring(0,1)+ltr[5].renderer.material.name.Substring(0,1);
		
		if(ans==word1){
			// t is Time.time times 0.005, clamped by Lerp, so after 200 seconds of play the banner
			// lands at once, and at 100 seconds it halves the gap each frame.
			correct_bg.transform.position=Vector3.Lerp(correct_bg.transform.position,new Vector3(-0.00000048325f,-6.589573E-07f,-0.5258341f),Time.time*0.005f);
			timer_start=false;														
			// True only on the first correct frame, so the award, the next-riddle setup and the
			// coin chain happen once.
			if(anim_start){
				
				dbAccess db=GetComponent<dbAccess>();
				
				db.OpenDB("bugtong.db");
				
				// Adds 5 to total and remaining points, then stores the seconds left and the
				// 'Deactive' status that rand, skip and chkBgtNum filter on.
				db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
				db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
				db.CloseDB();
				
				chkBgtNum();
				
				
				// The coins animate one every 0.5 seconds from 1 second after the solve; anim6
				// adds 5 to num_coin at 3.5 seconds.
				Invoke("anim1",1);
			}
			conf[0].enableEmission=true;
			conf[1].enableEmission=true;
			conf[2].enableEmission=true;
			
			if(audio_wrong){
				audio.Stop();
				 AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);
			     audio_wrong=false;
			}
							
			anim_start=false;									
		}else if(audio_wrong) {
				// All six slots hold letters. Each name must be at least nine characters long for
				// Substring(0,9).
				if(ltr[0].renderer.material.name.Substring(0,9) !="empty_box" && ltr[1].renderer.material.name.Substring(0,9) !="empty_box" && ltr[2].renderer.material.name.Substring(0,9) !="empty_box" && ltr[3].renderer.material.name.Substring(0,9) !="empty_box" && ltr[4].renderer.material.name.Substring(0,9) !="empty_box" && ltr[5].renderer.material.name.Substring(0,9) !="empty_box"){
				
			AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
					
				bgt4_28_ltr_click.counter=0;
			
				// Restores every one of the eight choices whose first character matches a slot
				// with its collider on. Slots filled by a hint have the collider off, so they are
				// left alone here and in the clearing loop.
				for(int i=0;i<=7;i++){
					for(int s = 0; s <= ltr.Length - 1; s++) {
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[i].renderer.material.name.Substring(0,1)) {
							ltr_choices[i].renderer.enabled=true;
							ltr_choices[i].collider.enabled=true;
						}
					}
				}
				for(int i=0;i<=5;i++){
					if(ltr[i].collider.enabled){
						ltr[i].renderer.material=empty_box;
					}
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel ("main");
		}
	}
	
	
	void anim1(){
		coins[0].animation.Play();
		Invoke("anim2",0.5f);
	}
	void anim2(){
		Destroy(coins[0]);
		coins[1].animation.Play();
		Invoke("anim3",0.5f);
	}
	void anim3(){
		Destroy(coins[1]);
		coins[2].animation.Play();
		Invoke("anim4",0.5f);
	}
	void anim4(){
		Destroy(coins[2]);
		coins[3].animation.Play();
		Invoke("anim5",0.5f);
	}

	void anim5(){
		Destroy(coins[3]);
		coins[4].animation.Play();
		Invoke("anim6",0.5f);
	}
	void anim6(){
		Destroy(coins[4]);
		// Updates only the in-memory count; the database already got the 5 points.
		num_coin=num_coin+5;
		
	}
	
	private void OnApplicationPause(){
		dbAccess db=GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
				
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		// Writes the seconds left and the on-screen coin count back for this profile.
		db.BasicQuery("update player_profile set profile_remain_points = "+(txtCoins.text)+" where profile_id = "+profile_id);
		
		db.CloseDB();
	}
	
	private void OnApplicationQuit(){
		dbAccess db=GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
		db.BasicQuery("update player_profile set profile_remain_points = "+(txtCoins.text)+" where profile_id = "+profile_id);
		
		db.CloseDB();
	}
	
	/// <summary>
	/// After rand picks bugtong_nxt, inserts an 'Active' score row with the current seconds left
	/// unless the player already has one for it.
	/// </summary>
	private void sunod(){
		rand();
		
		dbAccess db=GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		ArrayList item=db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(item.Count<1){
			db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)"+"values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
		}else{
			db.CloseDB();
		}
		
	}
	
	private void rand(){
		
		// Random.Range with ints never returns bgtLast. Picks equal to 28 or already 'Deactive'
		// trigger another draw.
		bugtong_nxt=Random.Range(1,btnMaglaro_click.bgtLast);
				
		if(bugtong_nxt==bugtong_id){
			rand();
		}else{
			dbAccess db=GetComponent<dbAccess>();
		
			db.OpenDB("bugtong.db");
			
			ArrayList item=db.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			db.CloseDB();
			if(item.Count>0){
				rand();
			}
		}
	}
	
	private void chkBgtNum(){
		dbAccess db=GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");
		
		ArrayList item=db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		db.CloseDB();	
	
		// Loads ChooseOne once 50 or more riddles are solved; sunod runs either way.
		if(item.Count>=50){
			Application.LoadLevel("ChooseOne");
		}
		
		sunod();
	}
}
