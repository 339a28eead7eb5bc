/*
 * A paid hint. With at least 4 coins, a release fills the first empty slot of six with its correct
 * letter, locks it and charges 4 coins in memory and in bugtong.db.
 */
using UnityEngine;

public class bgt4_28_hint_add : MonoBehaviour {
	public Texture clicked,unclicked;	
	public GameObject[] ltr=new GameObject[6];
	public GameObject[] ltr_check=new GameObject[6];
	
	public static string[] hint=new string[6];
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture=unclicked;
		
		if(bgt4_28.num_coin>=4){
			for(int i=0;i<=ltr.Length-1;i++){
				if(ltr[i].renderer.material.name.Substring(0,9)=="empty_box"){
					// ltr_check[i] holds slot i's right letter. The disabled collider stops
					// retrieval and wrong-answer clearing, and the check object is moved to
					// (100,100,0).
					ltr[i].renderer.material=ltr_check[i].renderer.material;
					ltr[i].collider.enabled=false;
					ltr_check[i].transform.position=new Vector3(100,100,0);
					hint[i]=ltr_check[i].gameObject.name;
					// Setting i to the last index ends the loop, so one hint fills one slot.
					i=ltr.Length-1;
					
					dbAccess db=GetComponent<dbAccess>();
					
					bgt4_28.num_coin=bgt4_28.num_coin-4;
					
								db.OpenDB("bugtong.db");
				
								db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_28.num_coin+" where profile_id = "+bgt4_28.profile_id+"");
								
								db.CloseDB();
				}
			}
			// Rises whenever coins allowed the attempt, even with no empty slot.
			bgt4_28_ltr_click.counter++;
		}
	}
}
