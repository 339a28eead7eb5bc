/*
 * Hint button: while pressed it shows the clicked texture. On release, if the player has at least
 * 4 coins, it fills the first empty slot with the material of its paired ltr_check object, charges
 * 4 coins and saves the new balance.
 */
using UnityEngine;

public class bgt13_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr=new GameObject[4];
	public GameObject[] ltr_check=new GameObject[4];
	public static string[] hint=new string[4];
	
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
		
		if(bgt13.num_coin>=4){
			for (int x = 0; x <= (ltr.Length-1); x++){
				if(ltr[x].renderer.material.name.Substring(0,9)=="empty_box"){
					
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					// Disabling the collider locks the slot, so it cannot be tapped back out and
					// the wrong-answer reset leaves it in place.
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position=new Vector3(100F,100F,0f);
					hint[x]=ltr_check[x].gameObject.name;
					
					x=(ltr.Length-1);
					
					dbAccess DB = GetComponent<dbAccess>();
					bgt13.num_coin=(bgt13.num_coin-4);
					DB.OpenDB("bugtong.db");
					DB.BasicQuery("update player_profile set profile_remain_points = "+bgt13.num_coin+" where profile_id = "+bgt13.profile_id+"");
					DB.CloseDB();
				}
			}
			bgt13_ltr_click.counter++;
		}
	}
}
