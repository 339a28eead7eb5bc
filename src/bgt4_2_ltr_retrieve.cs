/*
 * Attached to each answer slot: clicking a filled slot returns its letter to the choices and
 * empties the slot. Choice objects are found by name, and the letters p, a, n and i have copies
 * with numbered names, so the code picks which copy to show again.
 */
using UnityEngine;

public class bgt4_2_ltr_retrieve : MonoBehaviour {
	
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
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);	
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// p has three copies, p, p1 and p2. If p is visible, p1 is shown again, or p2 when p1
			// is visible too; otherwise p itself. E.g. with p and p1 on screen, the letter comes
			// back as p2.
			if(obj_mat=="p")
			{
				if(GameObject.Find(obj_mat).renderer.enabled)
				{
					if(GameObject.Find(obj_mat+"1").renderer.enabled)
					{
					GameObject.Find(obj_mat+"2").renderer.enabled = true;
					GameObject.Find(obj_mat+"2").collider.enabled = true;
					gameObject.renderer.material = emptybox;
					}
					else
					{
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
					}
				}
				else
				{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
				}
			}
			else if(obj_mat=="a")
			{
				// a has two copies: a1 is shown again when a is already visible, otherwise a.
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
			else if(obj_mat=="n")
			{
				// n works like a: n1 when n is visible, otherwise n.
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
			else if(obj_mat=="i")
			{
				// i works like a: i1 when i is visible, otherwise i.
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
			// Letters with a single choice object are shown again by their plain name.
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			}
			
			// Re-arms the wrong-answer check in bgt4_2.
			bgt4_2.audio_wrong = true;
		}
	}
}
