/*
 * Fixes the screen at 480 by 800 full screen and fills txtLvl with the intro text for the bato
 * bonus game. It holds no game logic.
 */
using UnityEngine;

public class main_batopik : MonoBehaviour {

	public TextMesh txtLvl;
	public TextMesh txtPlayer;
	public TextMesh txtComp;

	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtLvl.text = "Natapos mo na ang " + "\n" +
			"unang baitang" + "\n" +
			"Maglaro tayo ng bonus na " + "\n" +
			"larong \'Bato Bato Pik\'" + "\n" +
			"para sa dagdag na puntos." + "\n" +
			"\n" +
			"Bago pindutin ang " + "\n" +
			"Maglaro, mamili kung " + "\n" +
			"papel, gunting o bato " + "\n" +
			"sa Manlalaro.";
	}

	// Update is called once per frame
	void Update () {
	
	}
}
