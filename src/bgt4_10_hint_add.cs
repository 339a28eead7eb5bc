/*
 * Hint button that, for 4 coins, fills the first empty answer slot with its correct letter and
 * locks that slot.
 */
using UnityEngine;

public class bgt4_10_hint_add : MonoBehaviour
{
	public Texture clicked;
	public Texture unclicked;
	public static string[] hint= new string[7];
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] ltr_check= new GameObject[7];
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
		if(bgt4_10.num_coin >= 4)
		{
			for(int i = 0; i <= ltr.Length-1;i++)
			{
				// The first empty slot takes the material of its matching ltr_check object and
				// loses its collider, so it gets no clicks and bgt4_10 never clears it; the letter
				// object is moved off to (100,100,0).
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					hint[i] = ltr_check[i].gameObject.name;

					// Ends the loop after this pass, so only one slot is filled and charged.
					i = ltr.Length-1;

					dbAccess db = GetComponent<dbAccess>();
					bgt4_10.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_10.num_coin+" where profile_id = "+bgt4_10.profile_id+"");
					db.CloseDB();

				}
			}
			// Runs whenever at least 4 coins were held, even if no slot was empty.
			bgt4_10_ltr_click.counter++;
		}
	}

}
