using UnityEngine;
 
public class bgt3_1_ltr_click : MonoBehaviour {
	
	/// <summary>
	/// The four answer boxes are looked up by the scene names "ltr1" to "ltr4" in Start.
	/// </summary>
	private GameObject[] ltr = new GameObject[4];
	public static int counter = 0;

	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
	}
	
	void Update () {
		
	}
	
	void OnMouseUp()
	{
		for(int x=0; x<=ltr.Length-1; x++)
		{
			// The tile goes into the leftmost empty box and is then hidden and made unclickable.
			if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[x].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				x = ltr.Length-1;
			}			
		}
		// The counter is capped at 4 here, but the add-hint button raises it without this cap.
		if(counter < 4)
		{
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
