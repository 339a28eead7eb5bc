using UnityEngine;

public class bgt4_12_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;
	
	private string obj_mat;
	
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnMouseDown()
	{ 
		// The first character of the material name is the letter, and also the name of its choice
		// tile.
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;

			// Lets bgt4_12 check the changed slots again.
			bgt4_12.audio_wrong = true;
		}
	}
}
