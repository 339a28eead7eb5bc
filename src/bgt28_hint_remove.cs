using UnityEngine;

public class bgt28_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[6];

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
		
		// Removing a letter costs 4 coins, so the button does nothing when fewer than 4 remain;
		// the coin count never goes below zero here.
		if (bgt28.num_coin >= 4)
		{
			for (int i=0; i<=ltr_uncheck.Length-1; i++)
			{
				if (ltr_uncheck[i].renderer.renderer.enabled == true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Setting i to the last index ends the loop after this pass, so one click
					// hides at most one wrong letter and charges once.
					i = ltr_uncheck.Length-1; //to stop "for" loop
					
					 //for profile num_coin database connection and action
					dbAccess db = GetComponent<dbAccess>();
					// The static coin count is lowered first so the stored value matches what the
					// level shows.
					bgt28.num_coin = bgt28.num_coin-4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt28.num_coin+" where profile_id = "+bgt28.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}
