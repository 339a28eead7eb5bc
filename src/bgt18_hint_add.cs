using UnityEngine;
using System.Data;
using Mono.Data.SqliteClient;

public class bgt18_hint_add : MonoBehaviour {
		public Texture clicked;
		public Texture unclicked;
		public GameObject[] ltr = new GameObject[8];
		public GameObject[] ltr_check = new GameObject[8];
		
		public static string[] hint = new string[8];
		
		void Start () {
		
		}
		
		void Update () {
		
		}
		
		void OnMouseDown(){
		
			renderer.material.mainTexture = clicked;
		}

		void OnMouseUp(){
			renderer.material.mainTexture = unclicked;
		
			// Costs 4 coins. It fills the first empty slot with the correct letter and disables
			// that slot's collider, so a wrong-answer reset keeps it.
			if(bgt18.num_coin >= 4) {
				for(int i = 0; i <= ltr.Length - 1; i++) {
					if((ltr[i].renderer.material).name.Substring(0,9) == "empty_box") {
						ltr[i].renderer.material = ltr_check[i].renderer.material;
						ltr[i].collider.enabled = false;
						// Moves the used choice off screen instead of hiding it.
						ltr_check[i].transform.position = new Vector3(100.0f, 100.0f, 0.0f);
						// Records which choice object the hint used for slot i.
						hint[i] = ltr_check[i].gameObject.name;
						i = ltr.Length - 1;
						dbAccess db = GetComponent<dbAccess>();
						bgt18.num_coin -= 4;
						db.OpenDB("bugtong.db");
						db.BasicQuery("update player_profile set profile_remain_points = " + bgt18.num_coin + " where profile_id = " + bgt18.profile_id + string.Empty);
						db.CloseDB();
					}
				}
				bgt18_ltr_click.counter++;
			}
		}
}
