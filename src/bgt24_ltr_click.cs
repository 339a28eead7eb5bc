/*
 * When released, a letter choice copies its material into the first empty slot among ltr1 to ltr3
 * and hides itself. It counts placements in a shared counter capped at 4.
 */
using UnityEngine;

public class bgt24_ltr_click : MonoBehaviour
{
  public static int counter;
  GameObject[] ltr = new GameObject[3];

  // Use this for initialization
  void Start ()
  {
    // Slots are found by these exact names, so the scene needs objects called ltr1, ltr2 and ltr3.
    ltr[0] = GameObject.Find("ltr1");
    ltr[1] = GameObject.Find("ltr2");
    ltr[2] = GameObject.Find("ltr3");
  }

    // Update is called once per frame
  void Update ()
  {

  }

  void OnMouseUp()
  {
    for(int i=0;i<=ltr.Length-1;i++)
    {
      if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
      {
        ltr[i].renderer.material = gameObject.renderer.material;
        gameObject.renderer.enabled = false;
        gameObject.collider.enabled = false;

        i = ltr.Length-1;
      }
    }

    if(counter < 4)
    {
      counter++;
    }

    Debug.Log(counter.ToString());
  }
}
