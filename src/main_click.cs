/*
 * Runs the timed tapping bonus game. main_click.coin counts taps, and once startTime is set, num
 * counts down from five seconds. When num drops below 1, the tap count is added once to the
 * profile's total and remaining points, the result shows, and profile_check.cur_lvl becomes 4.
 */
using UnityEngine;

public class main_click : MonoBehaviour {

	public TextMesh txtLvl;
	public TextMesh txttime;

	/// <summary>
	/// coin is static, so it keeps its value across scene loads unless something else resets it.
	/// </summary>
	public static int coin;

	public AudioClip success;
	public AudioClip fail;

	public TextMesh txtResult;
	public GameObject result;

	public static bool startTime;

	/// <summary>
	/// num holds the seconds left, starting at 5.
	/// </summary>
	float num = 5f;
	/// <summary>
	/// correct goes false after scoring, so the database update runs only once.
	/// </summary>
	bool correct = true;

	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtLvl.text = "Natapos mo na ang " + "\n" +
			"ikatlong baitang" + "\n" +
			"Maglaro tayo ng bonus na " + "\n" +
			"larong \'Pumindot-pindot\'" + "\n" +
			"para sa dagdag na puntos." + "\n" +
			"\n" +
			"Pindutin ang iskrin " + "\n" +
			"ng maraming beses sa loob " + "\n" +
			"ng limang segundo " + "\n" +
			"upang makakuha ng malaking " + "\n" +
			"puntos.";
	}
	
	// Update is called once per frame
	void Update () {


		if (num > 0 && startTime) {
			num -= Time.deltaTime;
		}



		// F0 rounds to a whole number, so 0.6 seconds displays as 1.
		txttime.text = num.ToString ("F0");

		// The game ends below 1 rather than at 0. For example, at num 0.98 the display reads 1 and
		// scoring fires.
		if (num < 1 && correct) {
			txtResult.text = "Nanalo ka !\nMay karagdagan\nkang " + coin + " na\npuntos.";
			AudioSource.PlayClipAtPoint(success, Camera.main.transform.position);

			dbAccess db = GetComponent<dbAccess> ();
			db.OpenDB ("bugtong.db");

			db.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + " + coin + "), profile_remain_points = (profile_remain_points + " + coin + ") where profile_id = " + profile_check.user_id + "");

			db.CloseDB ();

			result.transform.position = new Vector3(7.752898E-08f, -0f, -0.9149705f);

			profile_check.cur_lvl = 4;

			correct = false;
		}
	}
}
