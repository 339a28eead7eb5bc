using UnityEngine;

/// <summary>
/// Hint button: for 4 coins, fills the first empty tile with its correct letter and locks it.
/// </summary>
public class bgt5_22_hint_add : MonoBehaviour {

	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	public static string[] hint = new string[4];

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
		if (bgt5_22.num_coin >= 4) {
			for (int i = 0; i <= ltr.Length - 1; i++) {

				//pgchk ng ltr kung blanko
				if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box") {
					// ltr_check[i] holds the correct letter for tile i; moving it to (100,100,0)
					// puts it off screen.
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					
					hint[i] = ltr_check[i].gameObject.name;
					
					//retrieve na lang ng loop, valid na
					i = ltr.Length-1;
			
					dbAccess dbObj = this.GetComponent<dbAccess>();
					bgt5_22.num_coin -= 4;
					dbObj.OpenDB("bugtong.db");
			
					dbObj.BasicQuery ("update player_profile set profile_remain_points = "+bgt5_22.num_coin+" where profile_id = "+bgt5_22.profile_id+"");
					dbObj.CloseDB();
				}
			}
			bgt5_22_ltr_click.counter++;
		}//end if hint valid
	}
}
