/*
 * On each release, this object's material steps by name prefix: BatoPik1 becomes bato2, BatoPik2
 * becomes bato3, and any other name becomes bato1.
 */
using UnityEngine;

public class batoplayer_click : MonoBehaviour {

	public Material bato1;
	public Material bato2;
	public Material bato3;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp () {
		// The material name needs at least eight characters for Substring(0,8).
		if (this.gameObject.renderer.material.name.Substring(0,8) == "BatoPik1") {
			this.gameObject.renderer.material = bato2;
		} else if (this.gameObject.renderer.material.name.Substring(0,8) == "BatoPik2") {
			this.gameObject.renderer.material = bato3;
		} else {
			this.gameObject.renderer.material = bato1;
		}
	}
}
