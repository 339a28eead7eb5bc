using UnityEngine;

public class bgt5_9_ltr_retrieve : MonoBehaviour {

	//char holder
	string obj_mat;
	
	public Material emptybox;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	
	/// <summary>
	/// Tapping a filled box gives the letter back. The choice object is found by the first
	/// character of the box's material name, shown again, and the box is emptied.
	/// </summary>
	void OnMouseDown(){
		
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			
			bgt5_9.audio_wrong = true;
		}
		
	}
	
}
