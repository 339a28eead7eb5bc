/*
 * Starts or resumes the level 1 puzzle for the current profile. With no level1_score row, it
 * inserts one with a random bugtong id, time 350 and status Active, then loads lvl1_bugtong plus
 * that id. With an Active row, it reloads the scene named by that row's stored id. With no Active
 * row, it only logs.
 */
using UnityEngine;
using System.Collections;

public class btnLvl1 : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;

	float bugtong_id;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture=unclicked;

		maglaro ();
	}

	void maglaro () {

		// The id is drawn even when it is not used, and its text form becomes part of a scene
		// name.
		bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);

		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");

		ArrayList boo;

		boo = db.SingleSelectWhere ("level1_score", "*", "profile_id", "=", profile_check.user_id);

		if (boo.Count < 1) {

			db.BasicQuery ("insert into level1_score(profile_id,bugtong1_id,score1_time,score1_status)" +
			               "values(" + profile_check.user_id + ", " + bugtong_id + ", '350', 'Active')");
			db.CloseDB ();

			Application.LoadLevel ("lvl1_bugtong" + bugtong_id);

		} else {

			boo = db.SingleSelectWhereTwo("level1_score", "*", "profile_id", "=", profile_check.user_id, "score1_status", "=", "'Active'");

			db.CloseDB ();

			if(boo.Count < 1) {
				
				Debug.Log("bugtong 1 tapos na");
				
			} else {
				
				// Element 2 of the result is used as the stored bugtong id, so the same puzzle
				// scene loads again.
				Application.LoadLevel ("lvl1_bugtong" + boo[2]);
				
			}

		}
	}
}
