/*
 * A click waits two seconds and then lets Update ease this object toward a fixed position. When
 * the object is named result_bg, the click also loads the map scene after two seconds.
 */
using UnityEngine;

public class bato_bg_click : MonoBehaviour {
	
	bool playNow;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (playNow) {
			// Lerp clamps its factor to 1, and Time.time counts from game start, so the longer the
			// game has run, the faster the step.
			transform.position = Vector3.Lerp(transform.position, new Vector3 (7.752898E-08f, 11.88106f, -0.9149705f), Time.time * 0.01f);
		}
	}

	void OnMouseDown () {

		if(this.gameObject.name == "result_bg") {
			playNow = false;
			Invoke ("end", 2f);
		}

		Invoke ("play", 2f);
	}

	void play() {
		playNow = true;
	}

	void end () {
		Application.LoadLevel ("map");
	}

}
