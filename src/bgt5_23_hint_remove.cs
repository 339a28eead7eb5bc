using UnityEngine;

/// <summary>
/// Hint button: for 4 coins, hides the first visible letter choice in ltr_uncheck.
/// </summary>
public class bgt5_23_hint_remove : MonoBehaviour {

	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[10];

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}

	void OnMouseUp (){
		renderer.material.mainTexture = unclicked;
		
		//pagvalid sa hint
		if (bgt5_23.num_coin >= 4) {
			for (int i = 0; i <= ltr_uncheck.Length - 1; i++) {
				
				//pgchk ng ltr kung naka-appear
				if (ltr_uncheck[i].renderer.renderer.enabled == true) {
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					
					//retrieve na lang ng loop, valid na
					i = ltr_uncheck.Length-1;
					
					dbAccess dbObj = this.GetComponent<dbAccess>();
					bgt5_23.num_coin -= 4;
					dbObj.OpenDB("bugtong.db");
					
					dbObj.BasicQuery ("update player_profile set profile_remain_points = "+bgt5_23.num_coin+" where profile_id = "+bgt5_23.profile_id+"");
					dbObj.CloseDB();
				}
			}
		}//end if hint valid
	}
}
