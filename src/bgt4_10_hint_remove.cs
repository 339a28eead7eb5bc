/*
 * Button that, for 4 coins, hides the first still-visible letter in ltr_uncheck and saves the new
 * coin count.
 */
using UnityEngine;

public class bgt4_10_hint_remove : MonoBehaviour
{

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[7];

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
			for(int i = 0; i <= ltr_uncheck.Length-1;i++)
			{
				// Hidden letters are skipped, so nothing is charged once every entry is hidden;
				// setting i to the last index stops the loop after one.
				if(ltr_uncheck[i].renderer.enabled)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					
					i = ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt4_10.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_10.num_coin+" where profile_id = "+bgt4_10.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}

}
