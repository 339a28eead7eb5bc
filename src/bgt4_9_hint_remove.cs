/*
 * Hint button for the bgt4_9 puzzle. On release, if the player has at least four coins, it hides
 * and disables the first visible tile in ltr_uncheck and takes four coins. It then writes the new
 * balance to the active profile in bugtong.db.
 */
using UnityEngine;

public class bgt4_9_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	public GameObject[] ltr_uncheck = new GameObject[3];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}

	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;

		// Below four coins, a press only swaps the button texture.
		if(bgt4_9.num_coin >= 4)
		{
			for(int i = 0; i <= ltr_uncheck.Length-1; i++)
			{
				if(ltr_uncheck[i].renderer.renderer.enabled == true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Moving i to the last index ends the loop after this pass. One tile is
					// removed per press, and coins are taken only when a visible tile was found.
					i = ltr_uncheck.Length-1;
					dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
					bgt4_9.num_coin -= 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_9.num_coin
					              +" where profile_id = "
					              +bgt4_9.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}
