using UnityEngine;

public class bgt5_8_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[7];
	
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
		if(bgt5_8.num_coin >= 4){
			for(int i=0;i<=ltr_uncheck.Length-1;i++){
				if(ltr_uncheck[i].renderer.renderer.enabled == true){
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					i=ltr_uncheck.Length-1;
					dbAccess script = GetComponent<dbAccess>();
					bgt5_8.num_coin-=4;
					script.OpenDB("bugtong.db");
					script.BasicQuery("update player_profile set profile_remain_points = "+bgt5_8.num_coin+" where profile_id = "+bgt5_8.profile_id+"");
					script.CloseDB();
				}
			}
		}
	}
}
