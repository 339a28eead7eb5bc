using UnityEngine;
 
public class bgt3_1_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;
	private string obj_mat;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		
	}
	
	void OnMouseDown()
	{
		// The box's letter is the first character of its material name, and it names the choice
		// tile to restore.
		obj_mat = this.gameObject.renderer.material.name.Substring(0,1);
		if(!this.gameObject.renderer.material.name.StartsWith("empty_box"))
		{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;	
			// Clearing a box re-arms the wrong-answer sound for the next full guess.
			bgt3_1.audio_wrong = true;
		}
	}
}
