/*
 * Hint button for the riddle 8 screen: the button shows a pressed texture while held. On release,
 * if the player has at least 4 coins, it fills the first empty answer slot with the correct letter
 * and locks that slot. It then charges 4 coins and saves the new balance.
 */
using UnityEngine;

public class bgt8_hint_add : MonoBehaviour {

    public Texture clicked, unclicked;

    public GameObject[] ltr = new GameObject[10];
    public GameObject[] ltr_check = new GameObject[10];
    /// <summary>
    /// Static record of which tile names were used as hints, indexed by slot.
    /// </summary>
    public static string[] hint = new string[10];

    void Start()
    {

    }

    void Update()
    {

    }

    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        if (bgt8.num_coin >= 4)
        {
            for (int i = 0; i <= ltr.Length - 1; i++)
            {
                if (ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
                {
                    // ltr_check[i] holds the correct letter for slot i; disabling the slot's
                    // collider stops mouse clicks on it and keeps bgt8's wrong-answer reset from
                    // clearing it.
                    ltr[i].renderer.material = ltr_check[i].renderer.material;
                    ltr[i].collider.enabled = false;
                    ltr_check[i].transform.position = new Vector3(100, 100, 0);
                    hint[i] = ltr_check[i].gameObject.name;

                    // Jumping i to the last index ends the loop after this slot, so each click
                    // gives one hint for 4 coins.
                    i = ltr.Length - 1;

                    dbAccess ff = GetComponent<dbAccess>();
                    bgt8.num_coin = bgt8.num_coin - 4;

                    //update coins
                    ff.OpenDB("bugtong.db");
                    ff.BasicQuery("update player_profile set profile_remain_points = " + bgt8.num_coin + " where profile_id = " + bgt8.profile_id + "");
                    ff.CloseDB();

                }
            }
            // The counter goes up whenever the player can afford a hint.
            bgt8_ltr_click.counter++;
        }
    }
}
