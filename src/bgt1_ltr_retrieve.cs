/*
 * Clicking a filled answer slot sends its letter back. The choice tile named by the first
 * character of the slot's material is shown and enabled again, and the slot gets the empty
 * material.
 */
using System;
using UnityEngine;

public class bgt1_ltr_retrieve : MonoBehaviour
{
    public Material emptybox;
    string obj_mat;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        obj_mat = this.gameObject.renderer.material.name.Substring(0, 1);
        if(!this.gameObject.renderer.material.name.StartsWith("empty_box"))
        {
            // The letter n has two tiles, "n" and "n1" (obj_mat + 1). When "n" is already visible,
            // "n1" is restored instead.
            if(obj_mat == "n")
            {
                if (GameObject.Find(obj_mat).renderer.enabled)
                {
                    GameObject.Find(obj_mat + 1).renderer.enabled = true;
                    GameObject.Find(obj_mat + 1).collider.enabled = true;
                    this.gameObject.renderer.material = emptybox;
                }
                else
                {
                    GameObject.Find(obj_mat).renderer.enabled = true;
                    GameObject.Find(obj_mat).collider.enabled = true;
                    this.gameObject.renderer.material = emptybox;
                }
            }
            else
            {
                GameObject.Find(obj_mat).renderer.enabled = true;
                GameObject.Find(obj_mat).collider.enabled = true;
                this.gameObject.renderer.material = emptybox;
            }

            // Re-arms bgt1's answer check so a refilled set of slots is judged again.
            bgt1.audio_wrong = true;
        }
    }
}
