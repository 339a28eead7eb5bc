using UnityEngine;
using Mono.Data.SqliteClient;
using System;


/// <summary>
/// Put on each answer slot; tapping a filled slot empties it and shows its choice again.
/// </summary>
public class bgt5_13_ltr_retrieve : MonoBehaviour {
	
	//for emptybox
	public Material emptybox;
	
	//for pag enable
	string obj_mat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The choice object is found by the first character of the slot's material name, so choices
	/// must be named by that single letter.
	/// </summary>
	void OnMouseDown(){
		
		//to string the first char of the material texture name
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		
		//retrieve to choices if clicked, change thecolor to emptybox
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			//if an I character
			//to determine i or i1
			if(obj_mat == "i")
			{
				//if something is true
				if(GameObject.Find(obj_mat).renderer.enabled)
				{
					//retrieve i1
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					// The answer may have two i choices, named "i" and "i1"; if "i" is still
					// shown, the one taken must be "i1".
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					//make it thr empty color of the formation char box
					gameObject.renderer.material = emptybox;
					
				}
				else
				{
					//retrieve i
					GameObject.Find(obj_mat).renderer.enabled = true;
					// Otherwise "i" itself was the one taken.
					GameObject.Find(obj_mat).collider.enabled = true;
					//make it thr empty color of the formation char box
					gameObject.renderer.material = emptybox;
				}
				
			}
			else
			{
				// Only one choice per other letter is expected, since GameObject.Find returns a
				// single match.
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				//make it thr empty color of the formation char box
				gameObject.renderer.material = emptybox;
			}			
			
			//to play wrong audio
			//if wrong replacement then play wrong audio
			bgt5_13.audio_wrong = true;
		}
	}
}
