/*
 * Pressing a filled slot empties it and re-enables the choice object named by the first character
 * of the slot's material.
 */
using UnityEngine;
using System;

public class bgt24_ltr_retrieve : MonoBehaviour
{
  public Material emptybox;

  // Use this for initialization
  void Start ()
  {

  }

  // Update is called once per frame
  void Update ()
  {

  }

  string obj_mat;

  void OnMouseDown()
  {
    obj_mat = gameObject.renderer.material.name.Substring(0,1);

    if(!gameObject.renderer.material.name.StartsWith("empty_box"))
    {
      GameObject.Find(obj_mat).renderer.enabled = true;
      GameObject.Find(obj_mat).collider.enabled = true;

      gameObject.renderer.material = emptybox;

      // Re-arms bgt24's sounds for the next fill.
      bgt24.audio_wrong = true;
    }
  }
}
