using UnityEngine;
using Mono.Data.SqliteClient;

/// <summary>
/// Hint button costing 4 coins: fills the first empty slot with its correct letter and locks it.
/// </summary>
public class bgt5_13_hint_add : MonoBehaviour {
	
	//for button
	public Texture clicked;
	public Texture unclicked;
	
	//letters control
	public GameObject[] ltr = new GameObject[7];
	/// <summary>
	/// ltr_check[i] must be the choice object holding the right letter for slot i.
	/// </summary>
	public GameObject[] ltr_check = new GameObject[7];
	
	//for checking what character are recently replaced
	public static string[] hint = new string[7];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
	
		//to subtract to num coin with cost 4
		//if num coin has reach 4 coins only then let do
		if(bgt5_13.num_coin >= 4)
		{
			// Material names shorter than nine characters would make Substring throw, so every
			// non-empty letter name must have at least nine characters.
			for(int i = 0; i <= ltr.Length-1; i++)
			{
				//to determine where to replace character (incase some part are already true correct)
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				{
					//to replace 
					ltr[i].renderer.material = ltr_check[i].renderer.material;	
				
					//to remove the character from the replacer
					ltr[i].collider.enabled = false;
					// The used choice is moved off screen instead of hidden, so the wrong-answer
					// reset, which shows all choices again, still leaves it out of view.
					ltr_check[i].transform.position = new Vector3(100,100,0);
				
					// Records which choice filled slot i by its object name.
					hint[i] = ltr_check[i].gameObject.name;
				
					//stop the loop
					i = ltr.Length-1;
				
					//to deduct coins in DB
					//to connect database
					dbAccess dbAcc = GetComponent<dbAccess>();
					
					//to subtract coins
					bgt5_13.num_coin = bgt5_13.num_coin  - 4;
					// The saved coins equal the in-memory count after the cost, not a relative
					// update, so both stay the same.
					dbAcc.OpenDB("bugtong.db");
					dbAcc.BasicQuery("update player_profile set profile_remain_points = "+bgt5_13.num_coin+" where profile_id = "+bgt5_13.profile_id+"");
					//to close DB connection
					dbAcc.CloseDB();
				}
			}
			
			// Counted even when no empty slot was found and no coins were taken.
			bgt5_13_ltr_click.counter++;
		}
		
	}
	
}
