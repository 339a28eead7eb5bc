/*
 * Runs one riddle screen. Start loads several values from bugtong.db: the riddle text and answer,
 * the Active profile's id and coins, and this riddle's saved time. Update counts that time down
 * and rebuilds the answer from the five boxes each frame. A match pays 5 points once and marks the
 * riddle Deactive; chkBgtNum, sunod and rand then pick and seed the next riddle while anim1 to
 * anim6 play the coins. The static fields are shared with the hint, letter, skip and next-button
 * scripts.
 */
using UnityEngine;
using System.Collections;
 
public class bgt5_27 : MonoBehaviour {
	
	public TextMesh txtBugtong1;
	public Material empty_box;
	
	//declare variables
	private string bugtong1;
	private string word1;
	private string ans;
	public TextMesh txtCoins, txtSeconds, txtSec;
	
	public GameObject correct_bg;
	
	/// <summary>
	/// timer_start stops the countdown after a right answer; anim_start limits the reward writes
	/// and coin chain to the first frame the answer matches.
	/// </summary>
	private bool timer_start=true,anim_start=true;
	/// <summary>
	/// The five answer boxes; each box's letter is the first character of its material name, and an
	/// unfilled box carries empty_box.
	/// </summary>
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] coins= new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];
	public GameObject[] ltr_choices = new GameObject[8];
	
	public static string profile_id;
	public static int num_coin, bugtong_id, bugtong_nxt, level;
	public static float myTimer=150;		//variable for 150-second timer
	/// <summary>
	/// Gates the wrong-answer check; set false once the correct sound plays and set true again when
	/// a letter is retrieved or the next button is pressed.
	/// </summary>
	public static bool audio_wrong = true;
	public AudioClip narrator,wrong,correct;
	
    void Start() {
		Screen.SetResolution(480, 800,true);
		
		txtCoins.renderer.material.color=Color.black;
		txtSeconds.renderer.material.color=Color.black;
		txtSec.renderer.material.color=Color.black;
		level=5;
		bugtong_id=27;
		
    	if (profile_check.narr_audio==true) { AudioSource.PlayClipAtPoint(narrator,Camera.main.transform.position); }		
    	
    	// kinukuha ang database
   		dbAccess data = GetComponent<dbAccess> ();
    	data.OpenDB ("bugtong.db");
		ArrayList result = data.SingleSelectWhere("level"+level+"_bugtong","*","bugtong"+level+"_id","=",bugtong_id.ToString());
		bugtong1=result[1].ToString();
		txtBugtong1.text = bugtong1.Replace("LINE","\n");
		word1=(result[2].ToString());
		
    	result=data.SingleSelectWhere("player_profile","*","profile_status","=","'Active'");
		num_coin=int.Parse(result[3].ToString());
			profile_id=(result[0].ToString());
			
    	// Column 3 of this riddle's score row is parsed as the time left, so the row must already
    	// exist; sunod and the skip button insert such rows.
    	result=data.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_id,"bugtong"+level+"_id","=",bugtong_id.ToString());
		myTimer=float.Parse(result[3].ToString());
		
		data.CloseDB();
    }
		
    void Update() {
		
		txtCoins.text = num_coin.ToString();	
		
		// ichecheck if may background sound effect // wag lalakasan ang tunog
		if(GameObject.Find("One shot audio")==null) { audio.volume = .5f; }		
		
		//check kung may oras , kung wala lilipat sa susunod, kung meron, magsubtract sa isec kada segundo
		if(timer_start==true){
			if (myTimer > 0){
				myTimer -= Time.deltaTime;
				txtSeconds.text = myTimer.ToString("F0");
			}
			
			//check kung wala nang oras
			if (myTimer <=0){
				// The writes below still run this frame and reset this riddle's stored time to
				// 150.
				Application.LoadLevel("timesup");
				
				// database na sa pag huli siguro :)
   				dbAccess data = GetComponent<dbAccess> ();
   				data.OpenDB ("bugtong.db");
					data.BasicQuery("update level"+level+"_score set score"+level+"_time = (150) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
					data.BasicQuery("update player_profile set profile_remain_points = levelscore4 where profile_id = "+profile_id);
				data.CloseDB();
			}
		}
		
		//combine na ang mga letters kasabay ng pag check kung tama ang sagot
		ans=(""+ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)+ltr[2].renderer.material.name.Substring(0,1)
			+ltr[3].renderer.material.name.Substring(0,1)+ltr[4].renderer.material.name.Substring(0,1));
		
		// An unfilled box contributes 'e' from empty_box, so boxes starting A, B, C, D with the
		// fifth still empty give ABCDe.
		if(ans == word1){
			//tama na ang sagot
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position,new Vector3(-0.00000048325f,-0.0000006589573f,-0.5258341f),Time.time*0.005f);
			timer_start=false;
			
			// First match only: adds 5 to total and remaining points, stores the time left and
			// marks this riddle Deactive, which keeps rand and skip from drawing it.
			if(anim_start == true){
			
				// database na sa pag huli siguro :)
   				dbAccess data = GetComponent<dbAccess> ();
   				data.OpenDB ("bugtong.db");
					data.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
					data.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
   				data.CloseDB();
   				// Runs after the Deactive update, so that row is already written when chkBgtNum
   				// counts Deactive rows.
   				chkBgtNum();
				
				//animate coins
				Invoke("anim1",1f);
			}
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			if (audio_wrong == true) {
				audio.Stop();
				AudioSource.PlayClipAtPoint(correct,Camera.main.transform.position);
				audio_wrong = false;
			}
			anim_start = false;
			
		}else if (audio_wrong == true){
			// Reacts only once all five boxes are filled; comparing the first nine characters
			// ignores any suffix on the material name.
			if(ltr[0].renderer.material.name.Substring(0,9) != "empty_box" &&
				ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && 
				ltr[3].renderer.material.name.Substring(0,9) != "empty_box" && ltr[4].renderer.material.name.Substring(0,9) != "empty_box" )
			{
				// may sound dapat na ipapatugtog dito para pag mali :3
				AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
				// Boxes filled by hint_add have their collider disabled, so the loops below skip
				// them and only player-placed letters return to the choices.
				bgt5_27_ltr_click.counter = 0;
				for(int x=0;x <= 7; x++){ 
					for(int s = 0; s <= ltr.Length - 1; s++) {
						if(ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
							ltr_choices[x].renderer.enabled = true;
							ltr_choices[x].collider.enabled = true;
						}
					}
				}
				for(int x=0;x <= 4; x++){ 
					if(ltr[x].collider.enabled == true){
						ltr[x].renderer.material = empty_box;
					}
				}
				
			}
		}
			
		if (Input.GetKeyDown(KeyCode.Escape)) { Application.LoadLevel("main"); } // Kapag pinindot ang ESC key sa computer, babalik sa main menu// for testing
    }
	
	/// <summary>
	/// anim1 fires 1 s after the match, and each later step, 0.5 s apart, destroys the previous
	/// coin and plays the next, so anim6 runs at 3.5 s.
	/// </summary>
	void anim1(){
		coins[0].animation.Play();	Invoke("anim2",0.5f);
	}
	void anim2(){
		Destroy (coins[0]);		coins[1].animation.Play();		Invoke("anim3",0.5f);
	}
	void anim3(){
		Destroy (coins[1]);		coins[2].animation.Play();		Invoke("anim4",0.5f);
	}
	void anim4(){
		Destroy (coins[2]);		coins[3].animation.Play();		Invoke("anim5",0.5f);
	}
	void anim5(){
		Destroy (coins[3]);		coins[4].animation.Play();		Invoke("anim6",0.5f);
	}
	void anim6(){
		Destroy (coins[4]);		num_coin += 5;
	}
	
	/// <summary>
	/// Saves the time left and the shown coin count, which Update copies from num_coin every frame.
	/// </summary>
	void OnApplicationPause() {
		// baka makalimutan lalo na kung electric/phone lang naman ang nagpalaro :3
   		dbAccess data = GetComponent<dbAccess> ();
   		data.OpenDB ("bugtong.db");
			data.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
			data.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
   		data.CloseDB();
	}
	 
	void OnApplicationQuit() {
   		dbAccess data = GetComponent<dbAccess> ();
   		data.OpenDB ("bugtong.db");
			data.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
			data.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
   		data.CloseDB();
	}
	
	/// <summary>
	/// Picks the next riddle with rand and, if the profile has no score row for it, inserts an
	/// Active row seeded with the time left here.
	/// </summary>
	void sunod(){
		rand();
		dbAccess data = GetComponent<dbAccess> ();
		data.OpenDB ("bugtong.db");
		ArrayList check = data.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"bugtong"+level+"_id","=",bugtong_nxt.ToString());
		if(check.Count < 1){
			data.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
			data.CloseDB();
		}else{
			data.CloseDB();
		}
	}
	
	/// <summary>
	/// Redraws while the id equals this riddle or has a Deactive row; the int Random.Range excludes
	/// its upper bound, so bgtLast 60 yields 1 to 59.
	/// </summary>
	void rand(){
		bugtong_nxt = Random.Range (1,btnMaglaro_click.bgtLast);		// random
		if(bugtong_nxt == bugtong_id){
			rand();
		}else{
			dbAccess data = GetComponent<dbAccess> ();
			data.OpenDB ("bugtong.db");
			ArrayList check = data.SingleSelectWhereThree("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'","bugtong"+level+"_id","=",bugtong_nxt.ToString());
			data.CloseDB();
			if(check.Count > 0){ rand(); }
		}
	}
	
	void chkBgtNum(){
		dbAccess data = GetComponent<dbAccess> ();
		data.OpenDB ("bugtong.db");
		ArrayList check = data.SingleSelectWhereTwo("level"+level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'");
		data.CloseDB();
		// Fifty or more Deactive rows loads Finish, yet sunod still runs after the call.
		if(check.Count >= 50){ Application.LoadLevel("Finish"); }
		sunod();
	}
}
