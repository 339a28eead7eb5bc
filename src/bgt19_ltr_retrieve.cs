using UnityEngine;

/// <summary>
/// Tapping a filled answer box sends its letter back to the choices. The choice object must be
/// named after the letter.
/// </summary>
public class bgt19_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	

	void Start()
	{
		
	}

	void Update()
	{


	}
	void OnMouseDown()
	{
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);
	
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			
			// Every letter of this answer has a single choice tile, named after the letter.
			GameObject.Find (obj_mat).renderer.enabled = true;
			GameObject.Find (obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
				// The wrong-answer sound is allowed again for the next full attempt.
				bgt19.audio_wrong = true;
		}
	}
}
