/*
 * Hint button: when released with at least 4 coins, it fills the first empty answer tile with the
 * correct letter, charges 4 coins and saves the new count to the active profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_19_hint_add : MonoBehaviour
{
	public Texture clicked, unclicked;
	public static string[] hint = new string[7];
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] ltr_check = new GameObject[7];

	// Use this for initialization
	void Start ()
	{
				
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;

		if (bgt4_19.num_coin >= 4) {

			for (int i = 0; i <= ltr.Length - 1; i++) {
				
				// ltr_check[i] holds the correct letter for tile i. The hint copies that material
				// and disables the tile's collider, so the wrong-answer reset keeps the letter and
				// the tile cannot be clicked back. The source is then moved far off-screen.
				if (ltr [i].renderer.material.name.Substring (0, 9) == "empty_box") {
					ltr [i].renderer.material = ltr_check [i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100, 100, 0);
					hint[i] = ltr_check[i].gameObject.name;
					// Setting i past the end stops the loop after one tile; 10 coins become 6.
					i = ltr.Length + 1;

					dbAccess sc4 = GetComponent<dbAccess>();
					bgt4_19.num_coin = bgt4_19.num_coin - 4;
					sc4.OpenDB ("bugtong.db");
					sc4.BasicQuery ("update player_profile set profile_remain_points = " + bgt4_19.num_coin + " where profile_id = "
				               + bgt4_19.profile_id + "");
					sc4.CloseDB();
				} else {
				}
			}			
			// Raised whenever the coins suffice, even when no tile was empty and nothing was
			// charged.
			bgt4_19_ltr_click.counter = bgt4_19_ltr_click.counter + 1;
		} else {
		}
	}
}
