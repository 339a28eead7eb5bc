/*
 * Hint button for the eight-slot puzzle. On release, if bgt4_14.num_coin is at least 4, it fills
 * the first slot whose material name begins with empty_box using the material of the matching
 * ltr_check entry. It stores that entry's name in hint, takes 4 coins, saves the balance to
 * player_profile and then raises bgt4_14_ltr_click.counter.
 */
using UnityEngine;

public class bgt4_14_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;

	public static string[] hint = new string[8]; 

	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];
	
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

		if(bgt4_14.num_coin >= 4)
		{
			for(int i = 0; i <= (ltr.Length - 1); i++)
			{
				if(ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
				{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100, 100, 0);
					hint[i] = ltr_check[i].gameObject.name;
					// Jumping i to the last index ends the loop after this pass, so one press
					// fills at most one slot.
					i = ltr.Length - 1;

					dbAccess dbManager1 = GetComponent<dbAccess>();
					bgt4_14.num_coin = bgt4_14.num_coin - 4;

					dbManager1.OpenDB("bugtong.db");
					dbManager1.BasicQuery("update player_profile set profile_remain_points = "+bgt4_14.num_coin+" where profile_id = "+bgt4_14.profile_id+"");
					dbManager1.CloseDB();
				}
			}	
			
			bgt4_14_ltr_click.counter ++;
		}
	}
}
