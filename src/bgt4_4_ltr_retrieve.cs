using UnityEngine;

/// <summary>
/// Answer box that empties itself and restores the choice its letter came from.
/// </summary>
public class bgt4_4_ltr_retrieve : MonoBehaviour {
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
		// The first character of the material name must match a choice object's name.
		obj_mat = gameObject.renderer.material.name.Substring(0,1);

		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			//kung a yung ltr at naka disable na yung a1 - yung a1 naman ang lalabas sa isang kahon!!
			if(obj_mat == "a")
			{
				if(GameObject.Find( obj_mat ).renderer.enabled == true)
				{
					GameObject.Find( obj_mat + "1" ).renderer.enabled = true;
					GameObject.Find( obj_mat + "1" ).collider.enabled = true;
					
					gameObject.renderer.material = emptybox;
				}
				else
				{
					GameObject.Find( obj_mat ).renderer.enabled = true;
					GameObject.Find( obj_mat ).collider.enabled = true;
					
					gameObject.renderer.material = emptybox;
				}
			}
			else
			{
				GameObject.Find( obj_mat ).renderer.enabled = true;
				GameObject.Find( obj_mat ).collider.enabled = true;

				gameObject.renderer.material = emptybox;
			}
			
			// Re-arms sounds for the next complete answer.
			bgt4_4.audio_wrong = true;
					
		}
	}
}
