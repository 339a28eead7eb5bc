using UnityEngine;

/// <summary>
/// Clicking a filled answer slot empties it and re-shows the tile named after the first character
/// of its material, then re-arms bgt5_2's wrong-guess check.
/// </summary>
public class bgt5_2_ltr_retrieve : MonoBehaviour {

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
            GameObject.Find(obj_mat).renderer.enabled = true;
            GameObject.Find(obj_mat).collider.enabled = true;
            this.gameObject.renderer.material = emptybox;
            bgt5_2.audio_wrong = true;
        }
    }
}
