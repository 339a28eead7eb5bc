using UnityEngine;

/// <summary>
/// Answer box that, when tapped, empties itself and brings back the choice it came from.
/// </summary>
public class bgt4_30_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	private string obj_mat;
	
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	
	void OnMouseDown()
	{
		// The choice object must be named by the first character of the material name.
		obj_mat = gameObject.renderer.material.name.Substring(0,1);

		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			GameObject.Find( obj_mat ).renderer.enabled = true;
			GameObject.Find( obj_mat ).collider.enabled = true;

			gameObject.renderer.material = emptybox;

			// Re-arms the wrong and correct sounds for the next full answer.
			bgt4_30.audio_wrong = true;
					
		}
	}
}
