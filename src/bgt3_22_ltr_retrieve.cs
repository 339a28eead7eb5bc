using UnityEngine;

/// <summary>
/// An answer slot; clicking a placed letter clears it and shows the matching choice tile again.
/// </summary>
public class bgt3_22_ltr_retrieve : MonoBehaviour {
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
		// The letter is the first character of the material name and is used as the choice tile's
		// object name.
		obj_mat = this.gameObject.renderer.material.name.Substring(0,1);
		
		if(!this.gameObject.renderer.material.name.StartsWith("empty_box"))
			{
				// Only the letter a has duplicate choice tiles, named a and a1; if a is still
				// visible, a1 is the one shown again.
				if(obj_mat == "a")
				{					
					
					if(GameObject.Find (obj_mat).renderer.enabled == true)
					{
						GameObject.Find (obj_mat + "1").renderer.enabled = true;
						GameObject.Find (obj_mat + "1").collider.enabled = true;
							
						this.gameObject.renderer.material = emptybox;
					}else{
						GameObject.Find (obj_mat).renderer.enabled = true;
						GameObject.Find (obj_mat).collider.enabled = true;
				
						this.gameObject.renderer.material = emptybox;
					}
				}else{
					
					GameObject.Find (obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
					
				
					this.gameObject.renderer.material = emptybox;
					
					
				}
				
				// Re-arms the wrong sound so a new full wrong answer plays it again.
				bgt3_22.audio_wrong = true;
			}
		
	}
}
