/*
 * Clicking a choice letter moves its material into the first empty slot among ltr1 to ltr5 and
 * hides the choice.
 */
using UnityEngine;

public class bgt4_27_ltr_click : MonoBehaviour {
	
	public static int counter;
	private GameObject[] ltr=new GameObject[5];
	
	void Start () {
		ltr[0]=GameObject.Find("ltr1");
		ltr[1]=GameObject.Find("ltr2");
		ltr[2]=GameObject.Find("ltr3");
		ltr[3]=GameObject.Find("ltr4");
		ltr[4]=GameObject.Find("ltr5");
		
	}
	
	
	void Update () {
	
	}
	
	void OnMouseUp(){
			for(int i=0;i<=ltr.Length-1;i++){
				if(ltr[i].renderer.material.name.Substring(0,9)=="empty_box"){
					ltr[i].renderer.material=this.gameObject.renderer.material;
					this.gameObject.renderer.enabled=false;
					this.gameObject.collider.enabled=false;
					i=ltr.Length-1;
				}
			}
			// counter is capped at 4 and rises even when no slot was empty.
			if(counter<4){
				counter=counter+1;
			}
		
		Debug.Log(counter.ToString());
	}
}
