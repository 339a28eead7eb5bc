/*
 * At Start, sets the resolution, writes the intro text and draws one number from 1 to 39. Each
 * frame, Update sets the matching static box flag, which choose_click reads to decide whether a
 * pick wins.
 */
using UnityEngine;

public class main_chooseone : MonoBehaviour {
	
	public TextMesh txtLvl;
	
	public static bool box1;
	public static bool box2;
	public static bool box3;
	
	int num;

	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtLvl.text = "Natapos mo na" + "\n" +
			"ang ikalawang baitang" + "\n" +
			"Maglaro tayo ng bonus na " + "\n" +
			"larong \'Mamili ng Bonus\'" + "\n" +
			"para sa dagdag na puntos." + "\n" +
			"\n" +
			"Mamili at pindutin ang " + "\n" +
			"isang parikusat upang " + "\n" +
			"makakuha ng puntos.";
		
		// This is one draw per scene load, so the winning box stays fixed for the whole round.
		num = Random.Range (1, 40);
	}
	
	// Update is called once per frame
	void Update () {
		// The ranges are 1–10 for box1, 12–20 for box2, and 11 or 21–39 for box3. Flags are only
		// set true here and never cleared.
		if (num < 11) {
			box1 = true;
		} else if (num > 11 && num < 21) {
			box2 = true;
		} else {
			box3 = true;
		}
	}
}
