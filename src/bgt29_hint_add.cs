using UnityEngine;

public class bgt29_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	
	//store hint data
	public static string[] hint = new string[4];
	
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
		
		// A hint costs 4 coins.
		if (bgt29.num_coin >= 4)
		{
			for (int i=0; i<=ltr.Length-1; i++)
			{
				// The first empty slot gets its own correct letter; ltr_check[i] must hold the
				// correct letter for slot i.
				if (ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
				{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// Turning the collider off keeps the hinted tile from being cleared or reset.
					ltr[i].collider.enabled = false;
					// The letter choice is moved off screen rather than hidden.
					ltr_check[i].transform.position = new Vector3(100,100,0);
					hint[i] = ltr_check[i].gameObject.name;
					
					i = ltr.Length-1; //to stop "for" loop
					
					 //for profile num_coin database connection and action
					dbAccess db = GetComponent<dbAccess>();
					bgt29.num_coin = bgt29.num_coin-4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt29.num_coin+" where profile_id = "+bgt29.profile_id+"");
					db.CloseDB();
				}
			}
			
			//this function is to deter the deletion of beneficial letter to be able to lose the game
			bgt29_ltr_click.counter ++;
		}
	}
}
