/*
 * Answer box for bgt2_30. Pressing a filled box shows and re-enables the tile named by the first
 * letter of its material, resets the box to emptybox, and re-arms bgt2_30's sound flag.
 */
using UnityEngine;

public class bgt2_30_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	
	private string obj_mat;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown()
	{
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(gameObject.renderer.material.name.Substring(0,9) != "empty_box")
		{
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			bgt2_30.audio_wrong = true;
		}
	}
}
