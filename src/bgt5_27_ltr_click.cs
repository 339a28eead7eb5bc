using UnityEngine;
 
/// <summary>
/// Moves this tile's material into the first empty answer slot and hides the tile.
/// </summary>
public class bgt5_27_ltr_click : MonoBehaviour {	// kapag pinindot, lilipat sa empty box na walang laman
	public static int counter;					// in check kung 1 letra lang makukuha sa bawat 4 na box sa taas
	private GameObject[] ltr = new GameObject[5];
	
    void Start() {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
    }
	
    void Update() {
    }
	
    void OnMouseUp(){
		int x;
		// Once a slot is filled, setting x to the last index stops the loop so only one slot gets
		// the letter.
		for(x = 0;  x <= ltr.Length-1; x++){
			if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[x].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				x=ltr.Length-1;
			}
		}
		// Capped at 4; the count goes up even when no slot was free.
		if(counter < 4){ counter++;	}
		Debug.Log(counter.ToString());
    }
}
