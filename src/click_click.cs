using UnityEngine;

public class click_click : MonoBehaviour {
	
	public AudioClip success;
	public AudioClip fail;
	
	public Material coin;
	
	public TextMesh txtResult;
	public GameObject result;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Each tap adds one to the shared coin count, which main_click awards as points.
	/// </summary>
	void OnMouseDown () {
		main_click.coin ++;
		Debug.Log (main_click.coin);
	}
}
