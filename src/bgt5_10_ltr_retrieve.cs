using UnityEngine;
/// <summary>
/// A letter box; clicking a filled box empties it and shows its choice button again.
/// </summary>
public class bgt5_10_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	private string obj_mat;
	void Start()
	{
		
	}
	void Update()
	{
		
	}
	
	//Pag chinick yung letra, andamin sa panel tapos ibalik sa kabilang panel.
	void OnMouseDown()
	{
		obj_mat = this.gameObject.renderer.material.name.Substring(0,1); //kunin first character ng material ng object
		if (!this.gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// The choice object is looked up by the letter itself, so each choice must be named
			// after its letter and no other object may share that name.
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			this.gameObject.renderer.material = emptybox;
			// With a letter taken back, the wrong sound can play again the next time all boxes are
			// filled.
			bgt5_10.audio_wrong = true;
		}
	}
}
