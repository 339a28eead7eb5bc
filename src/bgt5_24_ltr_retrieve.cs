/*
 * Slot click. It sends the slot's letter back to the tray and empties the slot. The tray tile is
 * found by a GameObject named after the letter's first character. For "k" and "a" two tiles exist,
 * the plain name and name+"1". If the plain one is already visible, the "1" copy is the one
 * brought back. Resetting audio_wrong lets the next full wrong answer play its sound again. Slots
 * locked by hints have their colliders disabled, so OnMouseDown does not fire for them.
 */
using UnityEngine;


public class bgt5_24_ltr_retrieve : MonoBehaviour {
	public Material emptybox; 
	private string obj_mat = "";

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnMouseDown(){
        obj_mat = gameObject.renderer.material.name.Substring(0, 1);
		// Empty slots are ignored, so clicking one has no effect.
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
            if (obj_mat == "k")
            {
                if (GameObject.Find(obj_mat).renderer.enabled == true)
                {
                    GameObject.Find(obj_mat + "1").renderer.enabled = true;
                    GameObject.Find(obj_mat + "1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}else{
                    GameObject.Find(obj_mat).renderer.enabled = true;
                    GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
            }
            else if (obj_mat == "a")
            {
                if (GameObject.Find(obj_mat).renderer.enabled == true)
                {
                    GameObject.Find(obj_mat + "1").renderer.enabled = true;
                    GameObject.Find(obj_mat + "1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}else{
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

			bgt5_24.audio_wrong = true;
		}
	}

}
