/*
 * Letter tile: clicking it moves its material into the first empty slot among the ten slots found
 * by name, then hides the tile and turns off its collider. It also raises a shared click counter.
 */
using UnityEngine;

public class bgt8_ltr_click : MonoBehaviour {
    public static int counter;

    GameObject[] ltr = new GameObject[10];

	void Start () {
        // Slots are looked up by the names ltr1 to ltr10 in order, so slot order here matches the
        // order the answer is read in.
        ltr[0] = GameObject.Find("ltr1");
        ltr[1] = GameObject.Find("ltr2");
        ltr[2] = GameObject.Find("ltr3");
        ltr[3] = GameObject.Find("ltr4");
        ltr[4] = GameObject.Find("ltr5");
        ltr[5] = GameObject.Find("ltr6");
        ltr[6] = GameObject.Find("ltr7");
        ltr[7] = GameObject.Find("ltr8");
        ltr[8] = GameObject.Find("ltr9");
        ltr[9] = GameObject.Find("ltr10");
	}

	void Update () {

	}

    void OnMouseUp()
    {
        for (int i = 0; i <= ltr.Length - 1; i++)
        {
            if (ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
            {
                ltr[i].renderer.material = gameObject.renderer.material;
                gameObject.renderer.enabled = false;
                gameObject.collider.enabled = false;

                i = ltr.Length - 1;
            }
        }

        // The counter stops at 4; bgt8 sets it back to 0 after a wrong answer.
        if (counter < 4){ counter++; }
        Debug.Log(counter.ToString());
    }
}
