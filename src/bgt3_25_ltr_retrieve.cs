using UnityEngine;

/// <summary>
/// Answer slot: a tap returns the placed letter to its tile and empties the slot.
/// </summary>
public class bgt3_25_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		
		obj_mat = GetComponent<Renderer>().material.name.Substring(0,1);
		
		if(!GetComponent<Renderer>().material.name.StartsWith("empty_box")){
			// Letter "a" has three tiles named "a", "a1" and "a2"; the first hidden one in that
			// order gets the letter back. Letters "t" and "p" have two tiles each, "t"/"t1" and
			// "p"/"p1"; if the plain one is already visible the letter goes back to the "1" tile.
			if(obj_mat == "a"){
				if(GameObject.Find(obj_mat).GetComponent<Renderer>().renderer.enabled == true){
					if(GameObject.Find(obj_mat + "1").GetComponent<Renderer>().renderer.enabled == true){
						GameObject.Find(obj_mat + "2").GetComponent<Renderer>().enabled = true;
						GameObject.Find(obj_mat + "2").GetComponent<Collider>().enabled = true;
						GetComponent<Renderer>().material = emptybox;
					}
					else {
						GameObject.Find(obj_mat + "1").GetComponent<Renderer>().enabled = true;
						GameObject.Find(obj_mat + "1").GetComponent<Collider>().enabled = true;
						GetComponent<Renderer>().material = emptybox;
					}
				}
				else {
					GameObject.Find(obj_mat).GetComponent<Renderer>().enabled = true;
					GameObject.Find(obj_mat).GetComponent<Collider>().enabled = true;
					GetComponent<Renderer>().material = emptybox;
				}
			}
			else if(obj_mat == "t"){
				if(GameObject.Find(obj_mat).GetComponent<Renderer>().renderer.enabled == true){
					GameObject.Find(obj_mat + "1").GetComponent<Renderer>().enabled = true;
					GameObject.Find(obj_mat + "1").GetComponent<Collider>().enabled = true;
					GetComponent<Renderer>().material = emptybox;
				}
				else {
					GameObject.Find(obj_mat).GetComponent<Renderer>().enabled = true;
					GameObject.Find(obj_mat).GetComponent<Collider>().enabled = true;
					GetComponent<Renderer>().material = emptybox;
				}
			}
			else if(obj_mat == "p"){
				if(GameObject.Find(obj_mat).GetComponent<Renderer>().renderer.enabled == true){
					GameObject.Find(obj_mat + "1").GetComponent<Renderer>().enabled = true;
					GameObject.Find(obj_mat + "1").GetComponent<Collider>().enabled = true;
					GetComponent<Renderer>().material = emptybox;
				}
				else {
					GameObject.Find(obj_mat).GetComponent<Renderer>().enabled = true;
					GameObject.Find(obj_mat).GetComponent<Collider>().enabled = true;
					GetComponent<Renderer>().material = emptybox;
				}
			}
			else {
				GameObject.Find(obj_mat).GetComponent<Renderer>().enabled = true;
				GameObject.Find(obj_mat).GetComponent<Collider>().enabled = true;
				GetComponent<Renderer>().material = emptybox;
			}
			// Re-arms the wrong-answer check, since the slots are no longer all filled.
			bgt3_25.audio_wrong = true;
		}
	}
}
