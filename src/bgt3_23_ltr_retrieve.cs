using UnityEngine;

public class bgt3_23_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	string obj_mat;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Returns a placed letter to its tile; letters used more than once have numbered duplicate
	/// tiles.
	/// </summary>
	void OnMouseDown()
	{
		obj_mat = renderer.material.name.Substring(0, 1);
		if (!renderer.material.name.StartsWith("empty_box"))
		{
				// Letter "a" has three tiles: "a", "a1", "a2"; the first hidden one is shown
				// again, checked in that order.
				if (obj_mat == "a"){
						if (GameObject.Find(obj_mat).renderer.enabled == true){
								// If "a" and "a1" are both visible, "a2" is assumed to be the
								// hidden one.
								if (GameObject.Find(obj_mat+"1").renderer.enabled == true){
										GameObject.Find(obj_mat+"2").renderer.enabled = true;
										GameObject.Find(obj_mat+"2").collider.enabled = true;
										renderer.material = emptybox;
								}
								else{
										GameObject.Find(obj_mat+"1").renderer.enabled = true;
										GameObject.Find(obj_mat+"1").collider.enabled = true;
										renderer.material = emptybox;
								}
										
						}
						else{
								GameObject.Find(obj_mat).renderer.enabled = true;
								GameObject.Find(obj_mat).collider.enabled = true;
								renderer.material = emptybox;
						}
				}
				else if (obj_mat == "g"){
						if (GameObject.Find(obj_mat).renderer.enabled == true){
								GameObject.Find(obj_mat+"1").renderer.enabled = true;
								GameObject.Find(obj_mat+"1").collider.enabled = true;
								renderer.material = emptybox;
						}
						else{
								GameObject.Find(obj_mat).renderer.enabled = true;
								GameObject.Find(obj_mat).collider.enabled = true;
								renderer.material = emptybox;
						}
				}
				else{
						GameObject.Find(obj_mat).renderer.enabled = true;
						GameObject.Find(obj_mat).collider.enabled = true;
						renderer.material = emptybox;
				}
				// Re-arms answer checking after a box is emptied.
				bgt3_23.audio_wrong = true;
		}
	}
}
