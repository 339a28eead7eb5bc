/*
 * Attached to each answer slot: clicking a filled slot empties it and shows its letter's tile
 * again. The tile is found by the first character of the slot's material, so tiles must be named
 * after their letter.
 */
using UnityEngine;

public class bgt5_20_ltr_retrieve : MonoBehaviour {

    public Material emptybox;
    private string obj_mat;
    
    void Start()
    {      
    }

    void Update()
    {
    }

    void OnMouseDown()
    {
        obj_mat = this.gameObject.renderer.material.name.Substring(0,1);
        
        if (!this.gameObject.renderer.material.name.StartsWith("empty_box"))
        {
            // k and u each have two tiles, named "k" and "k1" or "u" and "u1". If the plain tile
            // is already showing, the second is restored; a slot holding k while "k" is visible
            // brings back "k1".
            if (obj_mat == "k")
            {
                if (GameObject.Find(obj_mat).renderer.enabled == true)
                {
                    GameObject.Find(obj_mat+1).renderer.enabled = true;
                    GameObject.Find(obj_mat+1).collider.enabled = true;
                    this.gameObject.renderer.material = emptybox;
                }
                else
                {
                    GameObject.Find(obj_mat).renderer.enabled = true;
                    GameObject.Find(obj_mat).collider.enabled = true;
                    this.gameObject.renderer.material = emptybox;
                }
            }
            
            else if (obj_mat == "u")
            {
                if (GameObject.Find(obj_mat).renderer.enabled == true)
                {
                    GameObject.Find(obj_mat+1).renderer.enabled = true;
                    GameObject.Find(obj_mat+1).collider.enabled = true;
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
                // Every other letter has a single tile named after it.
                GameObject.Find(obj_mat).renderer.enabled = true;
                GameObject.Find(obj_mat).collider.enabled = true;
                this.gameObject.renderer.material = emptybox;
            }
            // Re-arms bgt5_20's wrong-guess check after the board changes.
            bgt5_20.audio_wrong = true;
        }
    }
}
