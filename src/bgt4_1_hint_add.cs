using UnityEngine;

using Mono.Data.Sqlite; 

public class bgt4_1_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];

	public static string[] hint = new string[5];

	void Start () {	
	}
	
	void Update () {	
	}
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;

		if (bgt4_1.num_coin >= 4) {

			for (int i = 0; i <= ltr.Length - 1; i++) {

				if (ltr[i].renderer.material.name.Substring(0, 9) == "empty_box") {

					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100, 100, 0);
					
					hint[i] = ltr_check[i].gameObject.name;
					i = ltr.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt4_1.num_coin = bgt4_1.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt4_1.num_coin + " where profile_id = " + bgt4_1.profile_id + "");
					db.CloseDB();
				}
			}

			bgt4_1_ltr_click.counter = bgt4_1_ltr_click.counter + 1;
		}
	}
}
