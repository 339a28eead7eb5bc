/*
 * Returns a placed letter to the choice pool when its answer slot is pressed. The first character
 * of the slot's material name is used as the name of the choice object to show again, and the slot
 * goes back to the emptybox material. Presses on a slot already showing empty_box do nothing.
 */
using UnityEngine;

public class bgt3_30_ltr_retrieve : MonoBehaviour {

    public Material emptybox;
    string obj_mat;   

	void Start () {}
	
	void Update () {}

    void OnMouseDown()
    {
        // The one-letter prefix doubles as a GameObject name; for example, a material named b...
        // maps back to the object named b.
        obj_mat = gameObject.renderer.material.name.Substring(0,1);
        if(!gameObject.renderer.material.name.StartsWith("empty_box"))
        {
            // The letters b and i each have two choice objects, the plain name and the name plus
            // 1. If the plain one is already visible, the copy is enabled instead, so both can
            // come back.
            if (obj_mat == "b")
            {
                if (GameObject.Find(obj_mat).renderer.enabled)
                {
                    GameObject.Find(obj_mat + "1").renderer.enabled = true;
                    GameObject.Find(obj_mat + "1").collider.enabled = true;
                    gameObject.renderer.material = emptybox;
                }
                else
                {
                    GameObject.Find(obj_mat).renderer.enabled = true;
                    GameObject.Find(obj_mat).collider.enabled = true;
                    gameObject.renderer.material = emptybox;
                }
            }
            else if (obj_mat == "i")
            {
                if (GameObject.Find(obj_mat).renderer.enabled)
                {
                    GameObject.Find(obj_mat + "1").renderer.enabled = true;
                    GameObject.Find(obj_mat + "1").collider.enabled = true;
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
                // Every other letter has a single choice object named after it.
                GameObject.Find(obj_mat).renderer.enabled = true;
                GameObject.Find(obj_mat).collider.enabled = true;
                gameObject.renderer.material = emptybox;
            }

            // The flag is set only when a real letter was returned, not when an empty slot is
            // pressed.
            bgt3_30.audio_wrong = true;
        }
    }
}
