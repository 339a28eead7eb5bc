/*
 * With at least 4 coins, a press hides and disables the first still-visible tile in ltr_uncheck
 * and saves the balance, reduced by 4, to the active profile; with fewer coins only the texture
 * changes.
 */
using UnityEngine;

public class bgt5_hint_remove : MonoBehaviour
{	
	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[8];
	
	void Start()
	{}
	
	void Update()
	{}
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
		{					
		gameObject.renderer.material.mainTexture = unclicked;
		
		if (bgt5.num_coin >= 4 ){
			for (int j = 0; j <= ltr_uncheck.Length - 1; j++) {
				if (ltr_uncheck[j].renderer.enabled == true) {
					ltr_uncheck[j].renderer.enabled = false;
					ltr_uncheck[j].collider.enabled = false;
					// Moving j to the last index stops the loop after one tile.
					j = ltr_uncheck.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt5.num_coin = bgt5.num_coin - 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5.num_coin + " where profile_id = " + bgt5.profile_id + "");
					db.CloseDB();
				}				
			}			
		}	
	}
}
