/*
 * A paid button that hides the first visible of three choice objects and disables its collider,
 * charging 4 coins in memory and in bugtong.db. With fewer than 4 coins, or none visible, nothing
 * changes.
 */
using UnityEngine;

public class bgt4_27_hint_remove : MonoBehaviour {
	public Texture clicked,unclicked;	
	
	public GameObject[] ltr_uncheck=new GameObject[3];
	
	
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
			for(int i=0;i<=ltr_uncheck.Length-1;i++){
				if(ltr_uncheck[i].renderer.enabled==true){
					ltr_uncheck[i].renderer.enabled=false;
					ltr_uncheck[i].collider.enabled=false;		
					// Jumping i to the last index stops after one removal.
					i=ltr_uncheck.Length-1;
					
					
					dbAccess db=GetComponent<dbAccess>();
					
					bgt4_27.num_coin=bgt4_27.num_coin-4;
					
					db.OpenDB("bugtong.db");
				
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_27.num_coin+" where profile_id = "+bgt4_27.profile_id+"");
								
					db.CloseDB();
				}
			}		
		}
	}
}
