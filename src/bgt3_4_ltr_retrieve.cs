/*
 * Pressing a filled slot re-enables the choice object named after the first character of the
 * slot's material and puts emptybox back on the slot. It also sets bgt3_4.audio_wrong to true so
 * the wrong-board check can run again.
 */
using UnityEngine;

public class bgt3_4_ltr_retrieve : MonoBehaviour {

    public Material emptybox;
    string obj_mat;   

	void Start () {}
	
	void Update () {}

    void OnMouseDown()
    {
        obj_mat = gameObject.renderer.material.name.Substring(0,1);
        if(!gameObject.renderer.material.name.StartsWith("empty_box"))
        {
          GameObject.Find(obj_mat).renderer.enabled = true;
          GameObject.Find(obj_mat).collider.enabled = true;
          gameObject.renderer.material = emptybox;

          bgt3_4.audio_wrong = true;
        }
    }
}
