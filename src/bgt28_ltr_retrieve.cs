/*
 * Clicking a filled answer slot restores the letter tile named by the first character of the
 * slot's material name, then gives the slot the empty-box material again.
 */
using UnityEngine;

public class bgt28_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	
	string obj_mat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown() {
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// For "p", if tile "p" is already visible, the second tile "p1" is restored instead,
			// so a word with two p letters can get both back.
			if(obj_mat == "p")
			{
				if(GameObject.Find(obj_mat).renderer.enabled == true)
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
			else
			{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				
				gameObject.renderer.material = emptybox;
			}
			
			bgt28.audio_wrong = true;
		}
		//para valid dili ma clear ang box whenlang walay sulod
	}
}
