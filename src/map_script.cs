/*
 * Level map. Start unlocks levels in a chain, each only when the previous level has at least 50
 * 'Deactive' score rows for the profile, and moves the player marker to the newest open level. It
 * then plays confetti and a move animation chosen by profile_check.cur_lvl. Escape returns to the
 * main scene.
 */
using UnityEngine;
using System.Collections;

public class map_script : MonoBehaviour {

	public GameObject player;
	public GameObject[] lvls = new GameObject[5];
	public ParticleSystem[] conf = new ParticleSystem[3];

	// Use this for initialization
	void Start () {
		
		Screen.SetResolution(480, 800, true);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		
		ArrayList qry2 = db.SingleSelectWhereTwo ("level1_score", "*", "profile_id", "=", profile_check.user_id, "score1_status", "=", "'Deactive'");
		
		// Unlocking a level turns off the previous level's collider, then shows and enables the
		// next. For example, 50 solved in level 1 and 20 in level 2 disable lvls[0] and open
		// lvls[1] only.
		if(qry2.Count >= 50)
		{
			Debug.Log ("asd");
			
			lvls[0].collider.enabled = false;
			
			lvls[1].collider.enabled = true;
			lvls[1].renderer.enabled = true;
			player.transform.position = new Vector3(2.202954f,-1.995449f,-0.3700004f);
			
			qry2 = db.SingleSelectWhereTwo ("level2_score", "*", "profile_id", "=", profile_check.user_id, "score2_status", "=", "'Deactive'");		
			
			if(qry2.Count >= 50)
			{
				lvls[1].collider.enabled = false;
				
				lvls[2].collider.enabled = true;			
				lvls[2].renderer.enabled = true;
				player.transform.position = new Vector3(-2.5973f,-1.193906f,-0.3699999f);
				
				qry2 = db.SingleSelectWhereTwo ("level3_score", "*", "profile_id", "=", profile_check.user_id, "score3_status", "=", "'Deactive'");		
				
				if(qry2.Count >= 50)
				{
					lvls[2].collider.enabled = false;
					
					lvls[3].collider.enabled = true;
					lvls[3].renderer.enabled = true;
					player.transform.position = new Vector3(-0.5420628f,0.7328074f,-0.3699999f);
					
					qry2 = db.SingleSelectWhereTwo ("level4_score", "*", "profile_id", "=", profile_check.user_id, "score4_status", "=", "'Deactive'");		
					
					if(qry2.Count >= 50)
					{
						lvls[3].collider.enabled = false;
						
						lvls[4].collider.enabled = true;
						lvls[4].renderer.enabled = true;
						player.transform.position = new Vector3(2.2954f,1.310821f,-0.37f);
						
						qry2 = db.SingleSelectWhereTwo ("level5_score", "*", "profile_id", "=", profile_check.user_id, "score5_status", "=", "'Deactive'");		
						
						// Finishing level 5 only disables lvls[4], since there is no further
						// stage.
						if(qry2.Count >= 50)
						{
							lvls[4].collider.enabled = false;
						}
					}
				}
			}
			
		}
		
		db.CloseDB ();
		
		// cur_lvl 1 plays nothing; 2 to 5 enable confetti and play the matching clip, for example
		// 3 plays "2-3".
		if(profile_check.cur_lvl == 2)
		{
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			player.animation.Play("1-2");
		}
		else if(profile_check.cur_lvl == 3)
		{
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			player.animation.Play("2-3");
		}
		else if(profile_check.cur_lvl == 4)
		{
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			player.animation.Play("3-4");
		}
		else if(profile_check.cur_lvl == 5)
		{
			conf[0].enableEmission = true;
			conf[1].enableEmission = true;
			conf[2].enableEmission = true;
			player.animation.Play("4-5");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("main");
		}
	}
}
