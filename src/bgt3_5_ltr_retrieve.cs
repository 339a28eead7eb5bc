/*
 * Clicking a filled slot clears it. The first letter of its material names the choice object to
 * find, which is shown and made clickable again, and the slot reverts to emptybox.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt3_5_ltr_retrieve : MonoBehaviour {

    public Material emptybox;

    private string obj_mat;

    void Start () {}

    void Update () {}

    void OnMouseDown(){
        obj_mat = gameObject.renderer.material.name.Substring(0,1);
        if(!gameObject.renderer.material.name.StartsWith("empty_box")){
            GameObject.Find(obj_mat).renderer.enabled = true;
            GameObject.Find(obj_mat).collider.enabled = true;
            gameObject.renderer.material = emptybox;

            // Lets bgt3_5 check for a wrong full guess again.
            bgt3_5.audio_wrong = true;
        }
    }
}
