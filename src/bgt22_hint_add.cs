using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt22_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];

	public static string[] hint = new string[8];
	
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
			
			for(int i=0; i<=ltr.Length-1; i++){
				if((ltr[i].renderer.material.name).Substring(0,9)=="empty_box" ){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					
					ltr_check[i].transform.position = new Vector3(100,100,0);
					
					hint[i] = ltr_check[i].gameObject.name;
				
					
					
					i=ltr.Length-1;
					
					dbAccess z;
					z = GetComponent<dbAccess>();
					bgt22.num_coin = bgt22.num_coin - 4;
					
					z.OpenDB("bugtong.db");
					z.BasicQuery("update player_profile set profile_remain_points = "+bgt22.num_coin+" where profile_id = "+bgt22.profile_id+"");
					z.CloseDB();
	
				}
			}
			bgt22_ltr_click.counter++;
		}
	}
	
	
}
