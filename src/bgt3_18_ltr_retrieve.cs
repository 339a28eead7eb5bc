/*
 * Pressing a filled answer slot shows the matching choice tile again, found by the first letter of
 * the slot's material, and resets the slot to emptybox.
 */
using UnityEngine;

public class bgt3_18_ltr_retrieve : MonoBehaviour
{
	
	public Material emptybox;
	string obj_mat;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	void OnMouseDown ()
	{
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// The letter i has two tiles, i and i1: if i is already visible, i1 is shown instead.
			if(obj_mat!="i")
			{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			else
			{
				if(GameObject.Find(obj_mat).renderer.enabled==true)
				{
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
				else
				{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}
				
					
			// Re-arming audio_wrong lets the wrong sound play on the next full wrong answer.
			bgt3_18.audio_wrong = true;
		}
	}
}
