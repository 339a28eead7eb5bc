/*
 * Answer slot that gives a letter back when clicked: an empty slot does nothing. Otherwise the
 * tile named after the slot's letter is shown and made clickable again, and the slot is set back
 * to the empty_box material.
 */
using UnityEngine;
using System;

public class bgt8_ltr_retrieve : MonoBehaviour {
    public Material emptybox;

    string obj_mat;

	void Start () {
	
	}

	void Update () {
	
	}

    void OnMouseDown()
    {
        obj_mat = gameObject.renderer.material.name.Substring(0, 1);

        if (!gameObject.renderer.material.name.StartsWith("empty_box")) { 
            // The letter a has two tiles, a and a1: if a is already visible, a1 is the one that
            // came out, so a1 is restored instead.
            if (obj_mat == "a")
            {
                if (GameObject.Find(obj_mat).renderer.enabled) {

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
                GameObject.Find(obj_mat).renderer.enabled = true;
                GameObject.Find(obj_mat).collider.enabled = true;
                gameObject.renderer.material = emptybox;
            }
            // Re-arms bgt8's sound flag, since changing a letter makes a new answer that must be
            // checked and heard again.
            bgt8.audio_wrong = true;
        }
    
    }
}
