using UnityEngine;

public class bgt3_26_ltr_retrieve : MonoBehaviour {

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
				// Letters "t" and "u" have two tiles each: "t", "t1" and "u", "u1"; if the plain
				// one is visible, the "1" tile is shown again.
				if (obj_mat == "t"){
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
				else if (obj_mat == "u"){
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
				bgt3_26.audio_wrong = true;
		}
	}
}
