/*
 * Clicking a filled slot re-enables the tile named after the slot's first material letter, resets
 * the slot to the empty material and re-arms the wrong-answer check.
 */
using UnityEngine;

public class bgt3_20_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	
	private string obj_mat;
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown()
	{
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			bgt3_20.audio_wrong = true;
		}
	}
}
