/*
 * A paid hint button. With at least 4 coins, a release fills the first empty slot with its correct
 * letter and charges 4 coins in memory and in bugtong.db.
 */
using UnityEngine;

public class bgt4_27_hint_add : MonoBehaviour {
	public Texture clicked,unclicked;	
	public GameObject[] ltr=new GameObject[5];
	public GameObject[] ltr_check=new GameObject[5];
	
	public static string[] hint=new string[5];
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture=unclicked;
		
		if(bgt4_27.num_coin>=4){
			for(int i=0;i<=ltr.Length-1;i++){
				if(ltr[i].renderer.material.name.Substring(0,9)=="empty_box"){
					// ltr_check[i] carries slot i's right letter. Turning the slot's collider off
					// keeps it from being retrieved or cleared, and the check object is moved away
					// to (100,100,0).
					ltr[i].renderer.material=ltr_check[i].renderer.material;
					ltr[i].collider.enabled=false;
					ltr_check[i].transform.position=new Vector3(100,100,0);
					hint[i]=ltr_check[i].gameObject.name;
					// Jumping i to the last index ends the loop, so one hint fills one slot.
					i=ltr.Length-1;
					
					dbAccess db=GetComponent<dbAccess>();
					
					bgt4_27.num_coin=bgt4_27.num_coin-4;
					
								db.OpenDB("bugtong.db");
				
								db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_27.num_coin+" where profile_id = "+bgt4_27.profile_id+"");
								
								db.CloseDB();
				}
			}
			// Rises whenever coins allowed the attempt, even when no slot was empty.
			bgt4_27_ltr_click.counter++;
		}
	}
}
