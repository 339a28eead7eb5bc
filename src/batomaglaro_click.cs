/*
 * Plays the computer's turn of the bato bonus game and scores it. On release, comp gets one of
 * three materials at random. Two seconds later, winLose compares the first eight characters of the
 * player's and comp's material names and calls win, draw or lose. Win adds 20 and draw adds 10 to
 * the current profile's total and remaining points in bugtong.db, while lose changes no points.
 * Every outcome sets txtResult, plays a clip, moves result into view and sets
 * profile_check.cur_lvl to 2.
 */
using UnityEngine;

public class batomaglaro_click : MonoBehaviour {

	public TextMesh txtResult;
	public Texture click;
	public Texture unclick;

	public Material bato1;
	public Material bato2;
	public Material bato3;

	public GameObject comp;
	public GameObject player;

	public GameObject result;

	public AudioClip success;
	public AudioClip fail;
	
	/// <summary>
	/// Holds an integer from Random.Range(1, 40), which is 1 to 39 inclusive.
	/// </summary>
	int bato_num;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown () {
		this.gameObject.renderer.material.mainTexture = click;
	}

	void OnMouseUp () {
		this.gameObject.renderer.material.mainTexture = unclick;

		bato_num = Random.Range (1, 40);
		bato_num = Random.Range (1, 40);
		bato_num = Random.Range (1, 40);


		// The ranges are 1–10 for bato1, 12–20 for bato2, and 11 or 21–39 for bato3. For example,
		// 11 fails both tests and gets bato3.
		if (bato_num < 11) {
			comp.renderer.material = bato1;
		} else if (bato_num > 11 && bato_num < 21) {
			comp.renderer.material = bato2;
		} else {
			comp.renderer.material = bato3;
		}

		// The two-second delay leaves the computer's pick visible before the outcome appears.
		Invoke ("winLose", 2f);
	}

	/// <summary>
	/// Materials are matched by name prefix because an instanced material carries an extra suffix
	/// in its name. The prefix 1 beats 2, 2 beats 3 and 3 beats 1. Equal prefixes draw, and a pair
	/// matching no branch does nothing.
	/// </summary>
	void winLose () {
		if (player.renderer.material.name.Substring(0,8) == "BatoPik1" && comp.renderer.material.name.Substring(0,8) == "BatoPik1") {
			draw ();
		} else if (player.renderer.material.name.Substring(0,8) == "BatoPik1" && comp.renderer.material.name.Substring(0,8) == "BatoPik2") {
			win();
		} else if (player.renderer.material.name.Substring(0,8) == "BatoPik1" && comp.renderer.material.name.Substring(0,8) == "BatoPik3") {
			lose();
		} else if (player.renderer.material.name.Substring(0,8) == "BatoPik2" && comp.renderer.material.name.Substring(0,8) == "BatoPik1") {
			lose();
		} else if (player.renderer.material.name.Substring(0,8) == "BatoPik2" && comp.renderer.material.name.Substring(0,8) == "BatoPik2") {
			draw ();
		} else if (player.renderer.material.name.Substring(0,8) == "BatoPik2" && comp.renderer.material.name.Substring(0,8) == "BatoPik3") {
			win();
		} else if (player.renderer.material.name.Substring(0,8) == "BatoPik3" && comp.renderer.material.name.Substring(0,8) == "BatoPik1") {
			win();
		} else if (player.renderer.material.name.Substring(0,8) == "BatoPik3" && comp.renderer.material.name.Substring(0,8) == "BatoPik2") {
			lose();
		} else if (player.renderer.material.name.Substring(0,8) == "BatoPik3" && comp.renderer.material.name.Substring(0,8) == "BatoPik3") {
			draw ();
		}
	}

	void win () {
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");

		// Both columns rise by 20 only for the row whose profile_id is profile_check.user_id.
		db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 20), profile_remain_points = (profile_remain_points + 20) where profile_id = " + profile_check.user_id + "");

		db.CloseDB ();

		txtResult.text = "Nanalo ka !\nMay karagdagan\nkang " + "20 na\npuntos.";
		AudioSource.PlayClipAtPoint(success, Camera.main.transform.position);

		// All three outcomes move result to this same position.
		result.transform.position = new Vector3(7.752898E-08f, -0f, -0.9149705f);

		profile_check.cur_lvl = 2;
	}

	void draw () {
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		
		db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 10), profile_remain_points = (profile_remain_points + 10) where profile_id = " + profile_check.user_id + "");
		
		db.CloseDB ();

		txtResult.text = "Tabla !\nMay karagdagan\nkang " + "10 na\npuntos.";
		AudioSource.PlayClipAtPoint(success, Camera.main.transform.position);

		result.transform.position = new Vector3(7.752898E-08f, -0f, -0.9149705f);

		profile_check.cur_lvl = 2;
	}

	void lose () {
		txtResult.text = "Patawad dahil\nnatalo ka sa\nlarong ito.";
		AudioSource.PlayClipAtPoint(fail, Camera.main.transform.position);

		result.transform.position = new Vector3(7.752898E-08f, -0f, -0.9149705f);

		profile_check.cur_lvl = 2;
	}
}
