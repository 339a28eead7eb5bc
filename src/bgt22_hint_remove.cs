using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt22_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[8];
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		this.gameObject.renderer.material.mainTexture = unclicked;
		
		if(bgt22.num_coin>=4){
			
			for(int i=0; i<=ltr_uncheck.Length-1; i++){
				
				if(ltr_uncheck[i].renderer.enabled == true){
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					
					i=ltr_uncheck.Length-1;
					
					dbAccess z;
					z = GetComponent<dbAccess>();
					bgt22.num_coin = bgt22.num_coin - 4;
					
					z.OpenDB("bugtong.db");
					z.BasicQuery("update player_profile set profile_remain_points = "+bgt22.num_coin+" where profile_id = "+bgt22.profile_id+"");
					z.CloseDB();
					
				}

				
			}
		
		}
	
	}

}
