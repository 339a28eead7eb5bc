/*
 * Answer slot that, when pressed, gives its letter back to a hidden choice found by name and
 * becomes empty again.
 */
using UnityEngine;

public class bgt4_10_ltr_retrieve : MonoBehaviour {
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
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		
		// Empty slots ignore the press; slots filled by a hint get no press at all because their
		// collider is off.
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// Letter g has two choice objects, "g" and "g1"; "g1" is restored if "g" is already
			// visible.
			if(obj_mat == "g")
			{
				if(GameObject.Find(obj_mat).renderer.enabled == true)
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
			else if(obj_mat == "a")
			{
				// Letter a has three choice objects, "a", "a1" and "a2"; the first hidden one in
				// that order is restored.
				if(GameObject.Find(obj_mat).renderer.enabled == true)
				{
					if(GameObject.Find(obj_mat+"1").renderer.enabled == true)
					{
						GameObject.Find(obj_mat+"2").renderer.enabled = true;
						GameObject.Find(obj_mat+"2").collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}
					else
					{
						GameObject.Find(obj_mat+"1").renderer.enabled = true;
						GameObject.Find(obj_mat+"1").collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}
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
				// Any other letter maps to a single choice object named by the letter itself.
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			// Re-arms the wrong-answer check in bgt4_10.Update.
			bgt4_10.audio_wrong = true;
		}
	}
}
