using UnityEngine;

public class bgt5_5_hint_remove : MonoBehaviour {
	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[6];

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}

	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		// For 4 coins, hides the first letter choice still visible; the order of ltr_uncheck
		// decides which goes.
		if(bgt5_5.num_coin >= 4)
		{
		for(int i = 0; i <= ltr_uncheck.Length-1;i++)
			{
				if(ltr_uncheck[i].renderer.enabled==true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Stops after one choice is removed.
					i = ltr_uncheck.Length-1;
					dbAccess dbquery = GetComponent<dbAccess>();
					bgt5_5.num_coin = bgt5_5.num_coin - 4;
					dbquery.OpenDB("bugtong.db");
					dbquery.BasicQuery("update player_profile set profile_remain_points = "+bgt5_5.num_coin+" where profile_id = "+bgt5_5.profile_id+"");
					dbquery.CloseDB();
				}
			}
		}
	}
}
