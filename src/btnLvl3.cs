/*
 * Starts or resumes the level 3 puzzle. With no level3_score row for the profile, it inserts a
 * random bugtong id with time 250 and status Active, then loads lvl3_bugtong plus that id. An
 * existing Active row reloads its stored puzzle, and no Active row only logs.
 */
using UnityEngine;
using System.Collections;

public class btnLvl3 : MonoBehaviour {
	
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
		
		// The drawn id is used only on the insert path, and its text form becomes part of the
		// scene name.
		bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		
		ArrayList boo;
		
		boo = db.SingleSelectWhere ("level3_score", "*", "profile_id", "=", profile_check.user_id);
		
		if (boo.Count < 1) {
			
			db.BasicQuery ("insert into level3_score(profile_id,bugtong3_id,score3_time,score3_status)" +
			               "values(" + profile_check.user_id + ", " + bugtong_id + ", '250', 'Active')");
			db.CloseDB ();
			
			Application.LoadLevel ("lvl3_bugtong" + bugtong_id);
			
		} else {
			
			boo = db.SingleSelectWhereTwo("level3_score", "*", "profile_id", "=", profile_check.user_id, "score3_status", "=", "'Active'");
			
			db.CloseDB ();
			
			if(boo.Count < 1) {
				
				Debug.Log("bugtong 3 tapos na");
				
			} else {
				
				// Element 2 of the result is read as the stored bugtong id to rebuild the scene
				// name.
				Application.LoadLevel ("lvl3_bugtong" + boo[2]);
				
			}
			
		}
	}
}
