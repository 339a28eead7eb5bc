using UnityEngine;

public class bgt12_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;
	
	string obj_mat;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Clicking a filled slot shows the tile whose name is the material's first character again,
	/// then empties the slot.
	/// </summary>
	void OnMouseDown(){
		obj_mat = gameObject.renderer.material.name.Substring (0, 1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			
			GameObject.Find (obj_mat).renderer.enabled = true;
			GameObject.Find (obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			
			// Re-arms the result sound.
			bgt12.audio_wrong = true;

		}
		
	}
}
