/*
 * Attached to an answer slot: clicking a filled slot returns its letter to the choices and empties
 * the slot.
 */
using UnityEngine;

public class bgt5_17_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	string obj_mat;

	// Use this for initialization
	void Start () {
	
	}
	 
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		// The first character of the material name doubles as the name of the choice object to
		// restore.
		obj_mat = gameObject.renderer.material.name.Substring(0,1);

		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// Two choice objects carry "o", named o and o1; when o is already shown, o1 is
			// restored instead.
			if(obj_mat == "o")
			{
				if(GameObject.Find(obj_mat).renderer.enabled)
				{
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
				else
				{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}
			else
			{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}

			// Re-arms the wrong sound so that the next full, wrong answer is announced.
			bgt5_17.audio_wrong = true;
		}
	}
}
