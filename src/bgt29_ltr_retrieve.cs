using UnityEngine;

public class bgt29_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	
	string obj_mat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		// The first character of the tile's material name names the choice object to show again.
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);
		
		// Empty tiles are ignored so clicking them restores nothing.
		if (!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			
			gameObject.renderer.material = emptybox;
			
			// Lets the wrong sound play again after the answer is refilled.
			bgt29.audio_wrong = true;
		}
		//para valid dili ma clear ang box whenlang walay sulod
	}
}
