/*
 * Click handler for an answer slot. On press it sends its letter back by re-showing the choice
 * object named after that letter, empties the slot, and sets audio_wrong so a result sound can
 * play again.
 */
using UnityEngine;

public class bgt2_19_ltr_retrieve : MonoBehaviour
{
    public Material emptybox;
    private string obj_mat;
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
        // The first character of the material name is the letter, and it is also the name of that
        // letter's choice object.
        obj_mat = gameObject.renderer.material.name.Substring(0, 1);
        if (!gameObject.renderer.material.name.StartsWith("empty_box"))
        {
            // The letter a has choice objects named a, a1, a2 and a3, and the first hidden one in
            // that order is re-shown. For example, a visible and a1 hidden restores a1; a, a1 and
            // a2 all visible enables a3.
            if (obj_mat == "a")
            {
                if (GameObject.Find(obj_mat).renderer.enabled)
                {
                    if (GameObject.Find(obj_mat + "1").renderer.enabled)
                    {
                        if (GameObject.Find(obj_mat + "2").renderer.enabled)
                        {
                            GameObject.Find(obj_mat + "3").renderer.enabled = true;
                            GameObject.Find(obj_mat + "3").collider.enabled = true;
                            gameObject.renderer.material = emptybox;
                        }
                        else
                        {
                            GameObject.Find(obj_mat + "2").renderer.enabled = true;
                            GameObject.Find(obj_mat + "2").collider.enabled = true;
                            gameObject.renderer.material = emptybox;
                        }
                    }
                    else
                    {
                        GameObject.Find(obj_mat + "1").renderer.enabled = true;
                        GameObject.Find(obj_mat + "1").collider.enabled = true;
                        gameObject.renderer.material = emptybox;
                    }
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
            bgt2_19.audio_wrong = true;
        }


    }
}
