/*
 * Handles the pick in the bonus game that main_chooseone sets up. The first click on any box
 * blocks later clicks. If the clicked box is the flagged one, the click shows the coin, and one
 * second later win or lose runs. Win adds 20 to the profile's total and remaining points. Both
 * outcomes set txtResult, play a clip, move result into view and set profile_check.cur_lvl to 5.
 */
using UnityEngine;

public class choose_click : MonoBehaviour {
	
	public AudioClip success;
	public AudioClip fail;
	
	public Material coin;
	
	public TextMesh txtResult;
	public GameObject result;

	/// <summary>
	/// This flag is static, so all boxes share it and the scene allows only one pick. Each
	/// instance's Start clears it.
	/// </summary>
	static bool picked;
	
	// Use this for initialization
	void Start () {
		picked = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Any object name other than box1 or box2 is treated as box3. The winning box comes from
	/// main_chooseone's static flags.
	/// </summary>
	void OnMouseDown () {
		if (picked) {
			return;
		}
		picked = true;

		if (this.gameObject.name == "box1") {
			if(main_chooseone.box1) {
				this.gameObject.renderer.material = coin;
				Invoke("win", 1f);
			} else {
				Invoke("lose", 1f);
			}
		} else if (this.gameObject.name == "box2") {
			if(main_chooseone.box2) {
				this.gameObject.renderer.material = coin;
				Invoke("win", 1f);
			} else {
				Invoke("lose", 1f);
			}
		} else {
			if(main_chooseone.box3) {
				this.gameObject.renderer.material = coin;
				Invoke("win", 1f);
			} else {
				Invoke("lose", 1f);
			}
		}

	}
	
	void win () {
		txtResult.text = "Nanalo ka !\nMay karagdagan\nkang " + "20 na\npuntos.";
		AudioSource.PlayClipAtPoint(success, Camera.main.transform.position);
		
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		
		// Only the row whose profile_id is profile_check.user_id changes.
		db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 20), profile_remain_points = (profile_remain_points + 20) where profile_id = " + profile_check.user_id + "");
		
		db.CloseDB ();

		result.transform.position = new Vector3(7.752898E-08f, -0f, -0.9149705f);
		
		profile_check.cur_lvl = 5;
		
	}
	
	void lose () {
		txtResult.text = "Patawad dahil\nnatalo ka sa\nlarong ito.";
		AudioSource.PlayClipAtPoint(fail, Camera.main.transform.position);
		
		result.transform.position = new Vector3(7.752898E-08f, -0f, -0.9149705f);
		
		profile_check.cur_lvl = 5;
	}
}
