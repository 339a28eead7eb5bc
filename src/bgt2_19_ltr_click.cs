/*
 * Click handler for a letter choice tile. On release it copies its material into the first empty
 * slot among ltr1 to ltr8, then hides itself and disables its collider.
 */
using UnityEngine;

public class bgt2_19_ltr_click : MonoBehaviour
{
    private GameObject[] ltr = new GameObject[8];
    /// <summary>
    /// Shared click count, capped at 4 here. bgt2_19 resets it to 0 on a wrong answer, and the
    /// add-letter hint raises it.
    /// </summary>
    public static int counter;

    // Use this for initialization
    void Start()
    {
        ltr[0] = GameObject.Find("ltr1");
        ltr[1] = GameObject.Find("ltr2");
        ltr[2] = GameObject.Find("ltr3");
        ltr[3] = GameObject.Find("ltr4");
        ltr[4] = GameObject.Find("ltr5");
        ltr[5] = GameObject.Find("ltr6");
        ltr[6] = GameObject.Find("ltr7");
        ltr[7] = GameObject.Find("ltr8");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseUp()
    {
        // When no slot is empty, the tile stays and only the counter changes.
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
        if (counter < 4)
        {
            counter += 1;
        }
        Debug.Log(counter.ToString());
    }
}
