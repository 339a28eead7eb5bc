/*
 * Removal button for the six-slot scene: on release, if at least 4 coins remain, it hides and
 * disables the first still-visible ltr_uncheck object, then charges 4 coins and saves the balance.
 */
using UnityEngine;

public class bgt14_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck=new GameObject[6];
	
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
		
		if(bgt14.num_coin>=4){
			for (int x = 0; x <= (ltr_uncheck.Length-1); x++){
				if(ltr_uncheck[x].renderer.enabled==true){
					
					ltr_uncheck[x].renderer.enabled=false;
					ltr_uncheck[x].collider.enabled = false;
					
					// Jumping x to the last index stops the loop after one object is removed.
					x=(ltr_uncheck.Length-1);
					
					dbAccess DB = GetComponent<dbAccess>();
					bgt14.num_coin=(bgt14.num_coin-4);
					DB.OpenDB("bugtong.db");
					DB.BasicQuery("update player_profile set profile_remain_points = "+bgt14.num_coin+" where profile_id = "+bgt14.profile_id+"");
					DB.CloseDB();
				}
			}
		}
	}
}
