/*
 * Hint button for riddle 29. With at least 4 coins it fills the first empty answer box with the
 * correct letter and locks that box by disabling its collider. It moves the matching tile
 * off-screen, records the tile's name in the static hint array and charges 4 coins, saving the new
 * balance.
 */
using UnityEngine;

public class bgt5_29_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	public static string[] hint = new string[4];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;

		if (bgt5_29.num_coin >= 4)
		{
			for (int i=0; i<=ltr.Length-1; i++)
			{
				if (ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
				{
					// ltr_check must list the correct letter tiles in box order, because index i
					// pairs each box with its tile.
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					// Moving the tile to (100,100,0) takes it out of view while keeping its
					// renderer and collider state.
					ltr_check[i].transform.position = new Vector3(100, 100, 0);
					hint[i] = ltr_check[i].gameObject.name;
					// Jumping i to the last index fills at most one box per click.
					i = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt5_29.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5_29.num_coin + " where profile_id = " + bgt5_29.profile_id + "");
					db.CloseDB();
				}
			}
			// The counter rises on every click with enough coins, even when no box was empty.
			bgt5_29_ltr_click.counter++;
		}
	}
}
