using UnityEngine;

/// <summary>
/// Closing screen; it only sets the resolution and the congratulations text.
/// </summary>
public class Finish : MonoBehaviour {

	public TextMesh txtLvl;

	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		txtLvl.text = "MABUHAY!" + "\n" +
			"\n" +
			"Natapos mo na" + "\n" +
			"ang larong" + "\n" +
			"\'Bugtong ni Juan\'" + "\n" +
			"Isa kang mahusay" + "\n" +
			"na manlalaro";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
