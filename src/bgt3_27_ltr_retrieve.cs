/*
 * Lets the player take a letter back out of a filled answer slot.
 */
using UnityEngine;

public class bgt3_27_ltr_retrieve : MonoBehaviour {

	public Material emptybox;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	private string obj_mat;

	void OnMouseDown(){
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if (!gameObject.renderer.material.name.StartsWith("empty_box")){
			// Re-enables the scene object whose name is the slot material's first character,
			// empties the slot, and allows the wrong sound to play again.
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			bgt3_27.audio_wrong = true;
		}
	}
}
