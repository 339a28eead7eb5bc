/*
 * Tapping a filled box empties it and shows the tile named after the first letter of the box's
 * material again. Letter "o" has two tiles, "o" and "o1": if "o" is already visible, "o1" is
 * restored. Any clearing re-arms bgt5_1's wrong-answer check.
 */
using UnityEngine;

public class bgt5_1_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown()
	{
		obj_mat = renderer.material.name.Substring(0,1);
		// Taps on empty boxes do nothing.
		if(!renderer.material.name.StartsWith("empty_box"))
		{
			if(obj_mat == "o")
			{
				if(GameObject.Find(obj_mat).renderer.enabled)
				{
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					renderer.material = emptybox;
				}
				else
				{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					renderer.material = emptybox;
				}
			}
			else
			{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				renderer.material = emptybox;
			}
			bgt5_1.audio_wrong = true;
		}
	}
}
