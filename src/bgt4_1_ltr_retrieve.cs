using UnityEngine;

public class bgt4_1_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;

	private string obj_mat;


	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseDown()
	{ 
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			if (obj_mat == "s") {
				
				if(GameObject.Find(obj_mat).renderer.enabled)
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

			else if (obj_mat == "i") {
				
				if(GameObject.Find(obj_mat).renderer.enabled)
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

			bgt4_1.audio_wrong = true;
		}
	}
}
