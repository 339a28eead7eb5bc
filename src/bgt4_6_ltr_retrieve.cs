/*
 * Sits on each answer slot: pressing a slot that holds a letter sends the letter back. It shows
 * the choice object named after the first character of the slot's material name and turns its
 * collider on. It then resets the slot to emptybox and sets bgt4_6.audio_wrong.
 */
using UnityEngine;

public class bgt4_6_ltr_retrieve : MonoBehaviour 
{
		public Material emptybox;
		private string obj_mat;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
		void OnMouseDown()
		{
				// The first character of the material name is the letter; an empty slot gives e,
				// which the next check filters out.
				obj_mat = gameObject.renderer.material.name.Substring(0,1);
				if(!gameObject.renderer.material.name.StartsWith("empty_box"))
				{
						// The letters n and a each have two choice objects, the plain letter and
						// the letter followed by 1. If the plain one is already visible, the one
						// ending in 1 is restored instead: a slot with material n while object n
						// is shown re-enables n1.
						if(obj_mat=="n")
						{
								if(GameObject.Find(""+obj_mat+"").renderer .enabled == true)
								{
										GameObject.Find(""+obj_mat+"1").renderer .enabled = true;
										GameObject.Find(""+obj_mat+"1").collider .enabled = true;
										gameObject.renderer .material = emptybox;
								}
								else
								{
										GameObject.Find(""+obj_mat+"").renderer .enabled = true;
										GameObject.Find(""+obj_mat+"").collider .enabled = true;
										gameObject.renderer .material = emptybox;
								}
						}
						else if(obj_mat=="a")
						{
								if(GameObject.Find(""+obj_mat+"").renderer .enabled == true)
								{
										GameObject.Find(""+obj_mat+"1").renderer .enabled = true;
										GameObject.Find(""+obj_mat+"1").collider .enabled = true;
										gameObject.renderer .material = emptybox;
								}
								else
								{
										GameObject.Find(""+obj_mat+"").renderer .enabled = true;
										GameObject.Find(""+obj_mat+"").collider .enabled = true;
										gameObject.renderer .material = emptybox;
								}
						}
						else
						{
								GameObject.Find(""+obj_mat+"").renderer .enabled = true;
								GameObject.Find(""+obj_mat+"").collider .enabled = true;
								gameObject.renderer .material = emptybox;
						}
			bgt4_6.audio_wrong = true;
				}
		}
}
