using UnityEngine;

/// <summary>
/// On a filled slot: gives the letter back to its choice tile and empties the slot.
/// </summary>
public class bgt3_9_ltr_retrieve : MonoBehaviour {

public Material emptybox;
	private string obj_mat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown () {
		// The first letter of the material name is also the name of the choice tile holding it.
		obj_mat	= gameObject.renderer.material.name.Substring(0,1);

		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			// i has two tiles, named i and i1; if the first is still shown, the second one is
			// restored.
			if(obj_mat == "i"){
				if(GameObject.Find(obj_mat).renderer.enabled){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
				else{

					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}
			else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
			}
            // Re-arms the wrong-answer check so a new full but wrong answer is caught again.
            bgt3_9.audio_wrong = true;
		}
	}
}
