/*
 * Hint button that, for 4 coins, hides one of three letter choices and disables its collider so it
 * can no longer be picked.
 */
using UnityEngine;
 
public class bgt5_27_hint_remove : MonoBehaviour {
	public Texture clicked, unclicked; 							// pag pinindot at hind pinindot
	public GameObject[] ltr_uncheck = new GameObject[3];		// pinaka kanang mga letters
	
    void Start() {
    }
	
    void Update() {
    }
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
    }
    void OnMouseUp(){ 
		gameObject.renderer.material.mainTexture = unclicked;
		
		if(bgt5_27.num_coin >= 4){
			// Setting x to the last index ends the loop after the first visible choice; if none is
			// visible, no coins are taken.
			for(int x = 0;  x <= ltr_uncheck.Length-1; x++){
				if(ltr_uncheck[x].renderer.enabled == true){
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					x=ltr_uncheck.Length-1;
					
					// subtract 4 coins
					dbAccess data = GetComponent<dbAccess> ();
					bgt5_27.num_coin -= 4;
					data.OpenDB ("bugtong.db");
						data.BasicQuery ("update player_profile set profile_remain_points = "+bgt5_27.num_coin+" where profile_id = "+bgt5_27.profile_id+"");
					data.CloseDB();
				}
			}
		}
	}
}
