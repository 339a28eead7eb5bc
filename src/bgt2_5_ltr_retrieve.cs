/*
 * Attached to each answer slot: clicking a filled slot shows again the letter tile named after the
 * slot's first letter and sets the slot back to the empty material. Slots filled by a hint have
 * their collider off and never receive this click.
 */
using UnityEngine;

public class bgt2_5_ltr_retrieve : MonoBehaviour
{
    public Material emptybox;
    private string obj_mat;

	void Start () 
    {
	
	}
	
	void Update ()
    {
	
	}

    void OnMouseDown()
    {
        obj_mat = renderer.material.name.Substring(0, 1);
        // StartsWith also handles names shorter than nine characters.
        if (!renderer.material.name.StartsWith("empty_box"))
        {
            // The letter i has two tiles, "i" and "i1". If "i" is already visible, the letter goes
            // back to "i1".
            if (obj_mat == "i")
            {
                if (GameObject.Find(obj_mat).renderer.enabled == true)
                {
                    GameObject.Find(obj_mat + "1").renderer.enabled = true;
                    GameObject.Find(obj_mat + "1").collider.enabled = true;
                    renderer.material = emptybox;
                }
                else
                {
                    GameObject.Find(obj_mat).renderer.enabled = true;
                    GameObject.Find(obj_mat).collider.enabled = true;
                    renderer.material = emptybox;
                }
            }
            else
            {
                GameObject.Find(obj_mat).renderer.enabled = true;
                GameObject.Find(obj_mat).collider.enabled = true;
                renderer.material = emptybox;
            }
            // Re-arms bgt2_5.audio_wrong, so a board that becomes full again can play the wrong
            // clip and reset once more.
            bgt2_5.audio_wrong = true;
        }
    }
}
