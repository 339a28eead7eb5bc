using UnityEngine;

public class bgt5_5_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	private string obj_mat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Tapping a filled box sends its letter back to the choice whose object name is that letter,
	/// then empties the box.
	/// </summary>
	void OnMouseDown()
	{
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
			{
			// "i" has two choices, "i" and "i1"; if "i" is already showing, "i1" is the one
			// brought back.
			if(obj_mat == "i")
				{
				if(GameObject.Find(obj_mat).renderer.enabled == true)
					{GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
					}
				else
					{GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
					}
				}
			else
				{GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
				}
			// Lets the wrong or right sound play again when the boxes next fill.
			bgt5_5.audio_wrong = true;
			}
	}
}
