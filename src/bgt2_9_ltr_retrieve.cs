using UnityEngine;
 
public class bgt2_9_ltr_retrieve : MonoBehaviour {
	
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
		// The tile's letter is the first character of the box's material name, and it names the
		// choice object to restore.
		obj_mat = this.gameObject.renderer.material.name.Substring(0,1);
		if(!this.gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// "a" has two choice tiles, "a" and "a1"; if "a" is already visible the tile goes back
			// to "a1".
			if(obj_mat == "a")
			{
				if(GameObject.Find(obj_mat).renderer.enabled == true)
				{
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
				else
				{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			}
			else
			{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;	
			}
			// Clearing a box re-arms the wrong-answer sound for the next full guess.
			bgt2_9.audio_wrong = true;
		}
	}
}
