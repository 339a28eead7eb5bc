using UnityEngine;

public class bgt5_8_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] ltr_check = new GameObject[7];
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
		if(bgt5_8.num_coin >= 4){
			for(int i=0;i<=ltr.Length-1;i++){
				if(ltr[i].renderer.material.name.Substring(0, 9)=="empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100f, 100f, 0f);
					hint[i] = ltr_check[i].gameObject.name;
					i=ltr.Length-1;
					dbAccess script = GetComponent<dbAccess>();
					bgt5_8.num_coin-=4;
					script.OpenDB("bugtong.db");
					script.BasicQuery("update player_profile set profile_remain_points = "+bgt5_8.num_coin+" where profile_id = "+bgt5_8.profile_id+"");
					script.CloseDB();
				}
			}
			bgt5_8_ltr_click.counter++;
		}
	}
}
