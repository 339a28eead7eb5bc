using UnityEngine;

/// <summary>
/// Clicking a filled slot returns its letter to the choices.
/// </summary>
public class bgt5_15_ltr_retrieve : MonoBehaviour
{
	public Material emptybox;
	private string obj_mat;

	void Start ()
	{
		
	}
	
	void Update ()
	{
	
	}
	
	void OnMouseDown ()
	{
		// The first character of the material name is the name of the choice object to show again.
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
			if (!gameObject.renderer.material.name.StartsWith("empty_box")) {
			// This answer has two "a" choices, named "a" and "a1".
			if(obj_mat == "a")
			{
				// If "a" is already visible, the letter in this slot must belong to "a1", so that
				// one is shown instead.
				if(GameObject.Find(obj_mat).renderer.enabled == true)//sa pag fill balik ng box pag halimbawa yung "a" box ay kapag nalagay, na vinivisible na ang "a" sa choices, ang magiging way nalang para ang "a" na nakalagay sa box ay mavivisible sa choices ay kapag ginawa na yung baliktad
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
				// Re-arms the wrong-answer sound so a later full, wrong answer plays it again.
				bgt5_15.audio_wrong = true;
			}

	}
}
