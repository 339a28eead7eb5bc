/*
 * Hint button for the six-slot scene: it shows the clicked texture while pressed. On release, if
 * at least 4 coins remain, it fills the first empty slot with the material of its paired ltr_check
 * object, charges 4 coins and writes the balance to the database.
 */
using UnityEngine;

public class bgt14_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr=new GameObject[6];
	public GameObject[] ltr_check=new GameObject[6];
	public static string[] hint=new string[6];
	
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
			for (int x = 0; x <= (ltr.Length-1); x++){
				if(ltr[x].renderer.material.name.Substring(0,9)=="empty_box"){
					
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					// The disabled collider keeps the hinted letter in place: it cannot be tapped
					// out, and the wrong-answer reset skips it.
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position=new Vector3(100F,100F,0f);
					hint[x]=ltr_check[x].gameObject.name;
					
					x=(ltr.Length-1);
					
					dbAccess DB = GetComponent<dbAccess>();
					bgt14.num_coin=(bgt14.num_coin-4);
					DB.OpenDB("bugtong.db");
					DB.BasicQuery("update player_profile set profile_remain_points = "+bgt14.num_coin+" where profile_id = "+bgt14.profile_id+"");
					DB.CloseDB();
				}
			}
			bgt14_ltr_click.counter++;
		}
	}
}
