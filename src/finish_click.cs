/*
 * A click schedules a return to the main scene two seconds later through Invoke.
 */
using UnityEngine;

public class finish_click : MonoBehaviour
{


    void Start()
    {
    
    }



    void Update()
    {
      
    }

    void OnMouseDown()
    {
      
        Invoke("finish", 2f);
    }

    void finish()
    {
        Application.LoadLevel("main");
    }
}
