/*
 * Spends 4 coins from the shared bgt3_4 balance to reveal one letter in the nine-slot puzzle. The
 * first slot still showing empty_box copies the material of the ltr_check object at the same
 * index, which is then moved off to (100,100,0). The lower balance is saved to player_profile, and
 * bgt3_4_ltr_click.counter goes up.
 */
using UnityEngine;

public class bgt3_4_hint_add : MonoBehaviour {

    public Texture clicked, unclicked;
    public GameObject[] ltr = new GameObject[9];
    public GameObject[] ltr_check = new GameObject[9];

    public static string[] hint = new string[9];

	void Start () {}
	
	void Update () {}

    void OnMouseDown()
    {
     gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        if(bgt3_4.num_coin >= 4){
     
            for(int x=0;x<=ltr.Length-1;x++)
            {
                // Slots and ltr_check answers are matched by index, so the two arrays must list
                // their objects in the same order.
                if(ltr[x].renderer.material.name.Substring(0,9)=="empty_box")
                {
                    ltr[x].renderer.material = ltr_check[x].renderer.material;
                    // With its collider off, the slot ignores presses, and the wrong-answer reset
                    // in bgt3_4 leaves it filled.
                    ltr[x].collider.enabled = false;
                    ltr_check[x].transform.position = new Vector3(100f,100f,0f);
                    // Keeps the answer object's name in the static hint array at the slot's index.
                    hint[x] = ltr_check[x].gameObject.name;
                    // Forcing x to the last index stops after one reveal, so each press spends 4
                    // coins at most once.
                    x=ltr.Length-1;
             
                    dbAccess db = GetComponent<dbAccess>();
                    bgt3_4.num_coin = bgt3_4.num_coin - 4;     
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = " + bgt3_4.num_coin + " where profile_id = " + bgt3_4.profile_id + "");
                    db.CloseDB();
                }
            }
            // Runs for every press made with 4 or more coins, even if no slot was empty.
            bgt3_4_ltr_click.counter=bgt3_4_ltr_click.counter+1;
        }
    }
}
