/*
 * Runs one five-letter riddle screen, fixed at level 4, riddle 7. Start reads the riddle text, its
 * answer, the Active player's coins and id, and the saved remaining time. Each frame, Update
 * counts the timer down and spells the player's word from the first character of each slot's
 * material name. A match rewards the player once and picks the next riddle. Five filled slots with
 * a wrong word send unlocked letters back to the choices. The static fields are shared with the
 * bgt4_7 button scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt4_7 : MonoBehaviour 
{
		public TextMesh txtBugtong1; //Lalagyan ng bugtong.
		public GameObject[] ltr = new GameObject[5]; //Empty boxes.
		public Material empty_box;
		public GameObject[] coins = new GameObject[5]; 
		
		private string bugtong1; //temporary holder ng bugtong.
		private string word1; //temporary holder ng tamang sagot.
		private string ans; //temporary holder ng sagot na binuo ng manlalaro.
		/// <summary>
		/// The wrong branch in Update runs only while this is true, and the correct branch clears
		/// it after its clip; bgt4_7_ltr_retrieve and bgt4_7_susunod set it again.
		/// </summary>
		public static bool audio_wrong = true;
		public TextMesh txtCoins; //Holder ng mga puntos ng manlalaro.
		public TextMesh txtSeconds; //Holder ng timer.
		public TextMesh txtSec;
		private bool timer_start = true;
		/// <summary>
		/// Starts at 200, but Start replaces it with the time saved for this riddle; the skip
		/// script copies it into the next riddle's row.
		/// </summary>
		public static float myTimer = 200; //Counter ng timer.
		/// <summary>
		/// Lets the reward block in Update run on the first correct frame only.
		/// </summary>
		private bool anim_start = true; 
		public GameObject correct_bg; 
		public ParticleSystem[] conf = new ParticleSystem[3];
		public GameObject[] ltr_choices = new GameObject[8];
		public static string profile_id;
		public static int num_coin;
		public static int bugtong_id;
		public static int bugtong_nxt;
		public static int level;

		public AudioClip narrator;
		public AudioClip wrong;
		public AudioClip correct;

		void Start () 
		{
				Screen.SetResolution(480,800,true);
				txtCoins.renderer.material .color = Color.black;
				txtSeconds.renderer.material .color = Color.black;
				txtSec.renderer.material .color = Color.black;
				
				level = 4;
				bugtong_id = 7;  //Palitan LAMANG ang number dito para sa bugtong bago i-release.

		// Lalaro ang narrator.
		if (profile_check.narr_audio == true) {
			AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
		}
		
		// Kinukunan ng mga datos ang database at ipapasa sa variable.
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList reader = db.SingleSelectWhere(("level"+level+"_bugtong"),"*",("bugtong"+level+"_id"),"=",bugtong_id.ToString());
		// Column 1 holds the riddle text, where each LINE marker becomes a line break; column 2
		// holds the answer word.
		bugtong1 = reader[1].ToString();
		txtBugtong1.text = bugtong1.Replace ("LINE", "\n");
		word1 = reader[2].ToString ();
		reader = db.SingleSelectWhere("player_profile","*","profile_status","=", "'Active'");
		// Column 3 holds the remaining points and column 0 the profile id.
		num_coin = int.Parse(reader[3].ToString());
		profile_id = reader[0].ToString();
		// Column 3 holds the saved time; sunod or the skip script on the previous screen inserts
		// this row.
		reader = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id", "=", profile_id,("bugtong"+level+"_id"),"=",bugtong_id.ToString());
		myTimer = float.Parse(reader[3].ToString());
		db.CloseDB();
		}
	
		void Update () 
		{
		txtCoins.text = num_coin.ToString();

		// PlayClipAtPoint plays through a temporary object named One shot audio; when none exists,
		// this object's audio is set to half volume.
		if (!GameObject.Find ("One shot audio")) 
			audio.volume = 0.5f;

				//Tutok sa timer.
				if (timer_start == true) {
						if (myTimer>0) 
						{
							myTimer -= Time.deltaTime;
							txtSeconds.text = myTimer.ToString("F0");
						}
						//Kapag naubos ang oras.

					if (myTimer<=0) 
					{
				
					// At zero, the timesup scene is loaded and 200 is stored as this riddle's
					// time.
					Application.LoadLevel("timesup");
					dbAccess db = GetComponent<dbAccess>();
					db.OpenDB("bugtong.db");
					db.BasicQuery("update level"+level+"_score set score"+level+"_time = (200) where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
					db.BasicQuery("update player_profile set profile_remain_points = levelscore3 where profile_id = "+profile_id+"");
					db.CloseDB();
				}
		} 
				
				// Each slot adds the first character of its material name, so an empty slot adds
				// e; materials starting a, b, c, d, e give abcde.
				ans = ltr[0].renderer.material.name.Substring(0,1)+ltr[1].renderer.material.name.Substring(0,1)+
						ltr[2].renderer.material.name.Substring(0,1)+ltr[3].renderer.material.name.Substring(0,1)+ltr[4].renderer.material.name.Substring(0,1);
		if (ans == word1) 
		{
			// The Lerp fraction grows with game time: at Time.time 100 it is 0.5, so each frame
			// covers half the remaining distance, and from 200 seconds on the banner lands at
			// once.
			correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position,new Vector3(-4.8325E-07f,-6.589573E-07f,-0.5258341f),Time.time*0.005f);
				timer_start = false;
						
						// Adds 5 to total and remaining points, stores the time and marks the
						// riddle Deactive. chkBgtNum then picks the next riddle, and the coin
						// chain starts one second later.
						if (anim_start == true) {
			
								dbAccess db = GetComponent<dbAccess>();
								db.OpenDB("bugtong.db");
								db.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = "+profile_id+"");
								db.BasicQuery("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
								db.CloseDB();
								
								chkBgtNum();
								Invoke("anim1",1.000f);
						}

						conf [0].enableEmission = true;
						conf [1].enableEmission = true;
						conf [2].enableEmission = true; 
						// audio_wrong turns false after the correct clip, so the clip plays once
						// even though this branch runs every frame.
						if (audio_wrong == true) 
						{
								audio.Stop (); 
								AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
								audio_wrong = false;
						}
						anim_start = false;
				} 
				else if(ltr[0].renderer .material .name .Substring (0, 9) != "empty_box" && ((ltr[1].renderer .material .name .Substring (0, 9) != "empty_box") && (audio_wrong == true) && ((ltr[2].renderer .material .name .Substring (0, 9) != "empty_box") && ((ltr[3].renderer .material .name .Substring (0, 9) != "empty_box") && (ltr[4].renderer .material .name .Substring (0, 9) != "empty_box" ))))){
				AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);
				bgt4_7_ltr_click.counter = 0;
				// For each of the eight choices, an unlocked slot showing the same first letter
				// makes that choice visible and clickable again; hint slots have their colliders
				// off and are skipped.
				for(int x = 0; x<=7;x++)
				{
						for(int s = 0; s <= ltr.Length - 1; s++)
						{
							if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1))
							{
								ltr_choices[x].renderer.enabled = true;
								ltr_choices[x].collider.enabled = true;
							}
						}
				}
				// Only unlocked slots are emptied, so letters placed by a hint stay.
				for(int y = 0; y<=4;y++)
				{
						if(ltr[y].collider.enabled == true)
						{
								ltr[y].renderer.material = empty_box;
						}
				}
		} 
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("main");
		}	
	}
			/// <summary>
			/// Each step plays one coin animation; half a second later the next step destroys that
			/// coin and plays the next. The chain begins at 1.0 s, and anim6 at 3.5 s adds the 5
			/// coins already written to the database.
			/// </summary>
			void anim1()
			{
					coins[0].animation.Play();
					Invoke ("anim2",.500f);
			}
			void anim2()
			{
					Destroy(coins[0]);
					coins[1].animation.Play();
					Invoke ("anim3",.500f);
			}
			void anim3()
			{
					Destroy(coins[1]);
					coins[2].animation.Play();
					Invoke ("anim4",.500f);
			}
			void anim4()
			{
					Destroy(coins[2]);
					coins[3].animation.Play();
					Invoke ("anim5",.500f);
			}
			void anim5()
			{
					Destroy(coins[3]);
					coins[4].animation.Play();
					Invoke ("anim6",.500f);
			}
			void anim6()
			{
					Destroy(coins[4]);
					num_coin += 5;
	}
		/// <summary>
		/// Saves the time and the shown coin count, which Update copies from num_coin each frame.
		/// </summary>
		void OnApplicationPause()
		{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
			db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
			db.CloseDB();
		}
		void OnApplicationQuit()
		{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			db.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = "+profile_id+") and (bugtong"+level+"_id = "+bugtong_id+")");
			db.BasicQuery("update player_profile set profile_remain_points = "+txtCoins.text+" where profile_id = "+profile_id+"");
			db.CloseDB();
		}
		/// <summary>
		/// Picks bugtong_nxt through rand and adds an Active score row for it with the current
		/// time, unless the user already has one.
		/// </summary>
		void sunod()
		{
						
						rand ();
						dbAccess db = GetComponent<dbAccess>();
						db.OpenDB("bugtong.db");
						ArrayList val = db.SingleSelectWhereTwo("level"+level+"_score","*", "profile_id", "=", profile_check.user_id.ToString(), "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
						if(val.Count<1)
						{
									db.BasicQuery("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values("+profile_check.user_id+", "+bugtong_nxt+", '"+myTimer.ToString("F0")+"', 'Active')");
									db.CloseDB ();
						}
						else
						{
									db.CloseDB();
						}
		}
		/// <summary>
		/// Draws again while the id equals bugtong_id or the user has a Deactive row for it; each
		/// retry is a new recursive call.
		/// </summary>
		void rand()
		{
		bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);
		if (bugtong_nxt == bugtong_id) 
		{ 
			rand ();
		} else 
			{
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			ArrayList val = db.SingleSelectWhereThree("level"+level+"_score","*","profile_id", "=", profile_check.user_id.ToString(),"score"+level+"_status","=","'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString());
			db.CloseDB();
			if(val.Count>0)
			{
				rand();	
			}
		}
	}
			/// <summary>
			/// Counts the user's Deactive rows for this level; at 50 or more it loads ChooseOne,
			/// and sunod runs either way.
			/// </summary>
			void chkBgtNum()
			{
				dbAccess db = GetComponent<dbAccess>();
				db.OpenDB("bugtong.db");
				ArrayList val = db.SingleSelectWhereTwo("level"+level+"_score","*","profile_id", "=", profile_check.user_id.ToString(),"score"+level+"_status","=", "'Deactive'");
				db.CloseDB();
				if(val.Count>=50)
				{
						Application.LoadLevel ("ChooseOne");
				}
				sunod ();
			}
}
