/*
 * Spends 4 coins from the shared bgt3_30 balance to reveal one letter. The first answer slot whose
 * material name starts with empty_box takes the material of the ltr_check object at the same
 * index, and that object is moved away to (100,100,0). The new balance is written to
 * player_profile, and the shared bgt3_30_ltr_click.counter goes up by one.
 */
using UnityEngine;

public class bgt3_30_hint_add : MonoBehaviour {

    public Texture clicked, unclicked;
    public GameObject[] ltr = new GameObject[8];
    public GameObject[] ltr_check = new GameObject[8];

    public static string[] hint = new string[8];

	void Start () {}
	
	void Update () {}

    void OnMouseDown()
    {
     gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        if(bgt3_30.num_coin >= 4){
     
            for(int x=0;x<=ltr.Length-1;x++)
            {
                // Slots and ltr_check answers are paired by index, so both arrays must be wired in
                // the same order in the scene.
                if(ltr[x].renderer.material.name.Substring(0,9)=="empty_box")
                {
                    ltr[x].renderer.material = ltr_check[x].renderer.material;
                    // Turning off the slot's collider means it can no longer receive mouse
                    // presses, so the revealed letter cannot be clicked back out.
                    ltr[x].collider.enabled = false;
                    ltr_check[x].transform.position = new Vector3(100f,100f,0f);
                    // Records in the static hint array, at the slot's own index, the name of the
                    // object that supplied the letter.
                    hint[x] = ltr_check[x].gameObject.name;
                    // Setting x to the last index ends the loop after this pass, so one press
                    // reveals at most one slot and charges 4 coins once.
                    x=ltr.Length-1;
             
                    dbAccess db = GetComponent<dbAccess>();
                    bgt3_30.num_coin = bgt3_30.num_coin - 4;     
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = " + bgt3_30.num_coin + " where profile_id = " + bgt3_30.profile_id + "");
                    db.CloseDB();
                }
            }
            // The counter rises on every press made with 4 or more coins, even when no slot was
            // empty.
            bgt3_30_ltr_click.counter=bgt3_30_ltr_click.counter+1;
        }
    }
}
