using UnityEngine;
 
/// <summary>
/// Shows the next hidden letter in the first empty slot, for 4 coins.
/// </summary>
public class bgt5_28_hint_add : MonoBehaviour {	// hint_add to box pag available
	
	public Texture clicked, unclicked; 					// pag pinindot at hind pinindot
	public GameObject[] ltr = new GameObject[5];		// mga letters sa taas sa may empty box
	public GameObject[] ltr_check = new GameObject[5];	// mga hidden letters na madidisplay kapag pinindot
	public static string[] hint = new string[5];
	
    void Start() {
    }
	
    void Update() {
    }
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
    }
    void OnMouseUp(){ 
		gameObject.renderer.material.mainTexture = unclicked;
		
		// At most one slot is filled per press, because setting x to the last index ends the loop.
		if(bgt5_28.num_coin >= 4){
			for(int x = 0;  x <= ltr.Length-1; x++){
				if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					// Turning the collider off marks this slot as a hint, so clearing after a
					// wrong answer keeps it.
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100,100,0);
					hint[x] = ltr_check[x].gameObject.name;
					x=ltr.Length-1;
					
					// subtract 4 coins
					dbAccess data = GetComponent<dbAccess> ();
					bgt5_28.num_coin -= 4;
					data.OpenDB ("bugtong.db");
						data.BasicQuery ("update player_profile set profile_remain_points = "+bgt5_28.num_coin+" where profile_id = "+bgt5_28.profile_id+"");
					data.CloseDB();
				}
			}
			// Runs on every press with at least 4 coins, even when no slot was empty and nothing
			// was charged.
			bgt5_28_ltr_click.counter += 1;
		}
		
	}
}
