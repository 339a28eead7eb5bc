/*
 * Pressing a slot that holds a letter shows the choice object named after the first character of
 * its material name and turns its collider on, then resets the slot to emptybox. Setting
 * bgt4_7.audio_wrong allows the wrong sound to play on the next full wrong word.
 */
using UnityEngine;

public class bgt4_7_ltr_retrieve : MonoBehaviour 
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
				obj_mat = gameObject.renderer.material.name.Substring(0,1);
				if(!gameObject.renderer.material.name.StartsWith("empty_box"))
				{
						
						GameObject.Find(""+obj_mat+"").renderer .enabled = true;
						GameObject.Find(""+obj_mat+"").collider .enabled = true;
						gameObject.renderer .material = emptybox;
			bgt4_7.audio_wrong = true;
				}
		}
}
