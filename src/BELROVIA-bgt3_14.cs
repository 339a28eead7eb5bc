/*
 * Letter-tile handlers for one riddle scene. A clicked choice tile copies its material into the
 * first answer slot whose material name starts with "empty_box", then hides itself. A clicked
 * filled slot re-shows the choice object named by its material's first character. Skip draws
 * another riddle this user has not marked 'Deactive', and the next button loads the scene of
 * bgt3_14.bugtong_nxt.
 */
using UnityEngine;
using System.Collections;
using System;
using Mono.Data.SqliteClient;

public class bgt3_14_ltr_click : MonoBehaviour {
	/// <summary>
	/// Static, so all choice tiles share it; OnMouseUp raises it by one, up to 4.
	/// </summary>
	public static int counter;
	
	private GameObject[] ltr = new GameObject[4];
	
	// Use this for initialization
	void Start () {
		ltr[0] = GameObject.Find("ltr1");	
		ltr[1] = GameObject.Find("ltr2");	
		ltr[2] = GameObject.Find("ltr3");	
		ltr[3] = GameObject.Find("ltr4");	
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnMouseUp(){
		for(int i = 0; i <= ltr.Length-1; i++){
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[i].renderer.material  = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Setting i to the last index ends the loop, so only the lowest-index empty slot
				// is filled.
				i = ltr.Length-1;
			}
		}
		
		if(counter < 4)
		counter++;
		
		Debug.Log(counter.ToString());
	}
}

public class bgt3_14_ltr_retrieve: MonoBehaviour{
	public Material emptybox;

	private string obj_mat;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {	
	}

	void OnMouseDown(){
		// The choice object is found by this one character, e.g. a slot showing material "k..."
		// re-enables the object named "k".
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){	
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;

			gameObject.renderer.material =  emptybox;
			
			bgt3_14.audio_wrong = true;
		}
	}
}

public class bgt3_14_skip : MonoBehaviour{
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id = 0;	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		skip();
	}
	
	private void skip() {
		// The int overload of Random.Range excludes bgtLast, so ids run from 1 to bgtLast - 1.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);

		dbAccess dba = GetComponent<dbAccess> ();
		dba.OpenDB ("bugtong.db");

		ArrayList solve = dba.SingleSelectWhereThree ("level"+bgt3_14.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score"+bgt3_14.level+"_status","=","'Deactive'", "bugtong"+bgt3_14.level+"_id","=",bugtong_id.ToString () );	
		
		// Redraws recursively while the draw equals the current riddle or already has a 'Deactive'
		// row for this user.
		if ( bugtong_id == bgt3_14.bugtong_id ){
			dba.CloseDB ();
			skip ();	
			
		} else if ( solve.Count > 0) {
			dba.CloseDB ();
			skip ();

		} else {

			// Swaps the current riddle's score row for an 'Active' row for the new id, keeping the
			// remaining time in whole seconds, e.g. 123.6 becomes "124".
			dba.BasicQuery ( "delete from level"+bgt3_14.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_14.level+"_id = "+bgt3_14.bugtong_id+")");
			dba.BasicQuery ( "insert into level"+bgt3_14.level+"_score(profile_id,bugtong"+bgt3_14.level+"_id,score"+bgt3_14.level+"_time,score"+bgt3_14.level+"_status)"+
			                "values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_14.myTimer.ToString("F0")+"', 'Active')");
			dba.CloseDB ();
			
			Application.LoadLevel ("lvl"+bgt3_14.level+"_bugtong"+bugtong_id);
		}
	}
}


public class bgt3_14_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id = 0;	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		
		bgt3_14.audio_wrong = true;
		Application.LoadLevel ("lvl"+bgt3_14.level+"_bugtong"+bgt3_14.bugtong_nxt);
	}
}
