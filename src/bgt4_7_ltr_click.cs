/*
 * Sits on each letter choice tile: on release it copies this tile's material into the first of the
 * slots ltr1 to ltr5 still showing empty_box, then hides the tile and turns off its collider. A
 * tile stays put when every slot is full.
 */
using UnityEngine;

public class bgt4_7_ltr_click : MonoBehaviour 
{
		public static int counter;
		private GameObject[] ltr = new GameObject[5];
		// Use this for initialization
		void Start () 
		{
				ltr [0] = GameObject.Find ("ltr1");
				ltr [1] = GameObject.Find ("ltr2");
				ltr [2] = GameObject.Find ("ltr3");
				ltr [3] = GameObject.Find ("ltr4");
				ltr [4] = GameObject.Find ("ltr5");
		}
		
		// Update is called once per frame
		void Update () 
		{
		
		}
		void OnMouseUp()
		{
				for (int x = 0; x<=ltr.Length-1; x++)
				{
						if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box")
						{
								ltr[x].renderer.material = gameObject.renderer .material ;
								gameObject.renderer .enabled = false;
								gameObject.collider .enabled = false;
								x = ltr.Length - 1;
						}
				}
				// counter stops at 4; bgt4_7 sets it back to 0 when a wrong word is cleared.
				if(counter<4)
				{
						counter = counter + 1;
				}
				Debug.Log(counter.ToString());
		}
}
