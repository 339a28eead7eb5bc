/*
 * Answer slot that, when pressed while holding a letter, re-enables the choice tile named by the
 * material's first character, resets the slot to emptybox and sets bgt5_14.audio_wrong to true.
 */
using UnityEngine;

public class bgt5_14_ltr_retrieve : MonoBehaviour
{
	public Material emptybox;
	private string obj_mat;

	void Start ()
	{
		
	}
	
	void Update ()
	{
	
	}
	
	void OnMouseDown ()
	{
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
			if (!gameObject.renderer.material.name.StartsWith("empty_box")) {
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
				bgt5_14.audio_wrong = true;
			}
	}
}
