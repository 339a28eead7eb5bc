/*
 * Buys a letter for bgt3_9's four-box answer. With at least 4 coins, one press copies the correct
 * tile's material into the first empty box and moves that tile to (100,100,0). It also records the
 * tile's name in hint and charges 4 coins, in memory and in bugtong.db.
 */
using UnityEngine;

public class bgt3_9_hint_add : MonoBehaviour {

	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	public static string[] hint = new string[4];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
        if (bgt3_9.num_coin >= 4)
        {

            for (int i = 0; i <= ltr.Length - 1; i++)
            {
                if (ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
                {
                    ltr[i].renderer.material = ltr_check[i].renderer.material;
                    // A disabled collider marks the slot as a hint, which the wrong-answer reset
                    // in bgt3_9 leaves alone.
                    ltr[i].collider.enabled = false;
                    ltr_check[i].transform.position = new Vector3(100, 100, 0);
                    hint[i] = ltr_check[i].gameObject.name;
					// Jumping the index to the end stops the scan after the first empty box. For
					// example, with boxes 1 and 2 filled, only box 3 is given a letter.
					i = ltr.Length - 1;

                    dbAccess db = GetComponent<dbAccess>();
                    bgt3_9.num_coin = bgt3_9.num_coin - 4;
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = " + bgt3_9.num_coin + " where profile_id = " + bgt3_9.profile_id + "");
                    db.CloseDB();

                }
            }
            // The counter is raised even when no box was empty; coins are taken only inside the
            // loop.
            bgt3_9_ltr_click.counter++;
        }
	}
}
