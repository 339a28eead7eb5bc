using UnityEngine;

public class bgt5_4_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
	
	public static string[] hint = new string[5];
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
		void OnMouseDown(){
			renderer.material.mainTexture = clicked;
		}	
		
		void OnMouseUp(){
			renderer.material.mainTexture = unclicked;
			
			// A hint costs 4 coins and is only offered when the player holds at least 4.
			if(bgt5_4.num_coin >= 4){
			for(int i = 0; i <= ltr.Length-1; i++){ 
				// Fills the first empty slot with its correct letter and locks it by turning off
				// its collider.
				if(ltr[i].renderer.material.name.Substring(0, 9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					
					// The matching choice tile is moved off screen instead of disabled.
					ltr_check[i].transform.position = new Vector3(100, 100, 0);
					
					hint[i] = ltr_check[i].gameObject.name;
					
					// Setting i to the last index makes the loop end after this pass, so only one
					// slot is filled per click.
					i = ltr.Length-1; 
					
					dbAccess db = GetComponent<dbAccess>();
					bgt5_4.num_coin -= 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_4.num_coin+" where profile_id = "+bgt5_4.profile_id+"");
					db.CloseDB();
					
				}
			}


			// The counter rises even when no slot was empty, though no coins are spent then.
			bgt5_4_ltr_click.counter++;
			}	
		
		}	

}
