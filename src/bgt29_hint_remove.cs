using UnityEngine;

public class bgt29_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		renderer.material.mainTexture = unclicked;
		
		// Removing a letter costs 4 coins, so nothing happens when fewer remain.
		if (bgt29.num_coin >= 4)
		{
			for (int i=0; i<=ltr_uncheck.Length-1; i++)
			{
				if (ltr_uncheck[i].renderer.renderer.enabled == true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Ends the loop so only the first letter still shown is removed, for one
					// charge.
					i = ltr_uncheck.Length-1; //to stop "for" loop
					
					 //for profile num_coin database connection and action
					dbAccess db = GetComponent<dbAccess>();
					bgt29.num_coin = bgt29.num_coin-4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt29.num_coin+" where profile_id = "+bgt29.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}
