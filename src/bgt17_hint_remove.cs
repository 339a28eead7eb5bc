using UnityEngine;
using System.Data;
using Mono.Data.SqliteClient;

public class bgt17_hint_remove : MonoBehaviour {
		public Texture clicked;
		public Texture unclicked;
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

		void OnMouseUp(){
			renderer.material.mainTexture = unclicked;
		
			// Needs at least 4 coins; with fewer, a tap only restores the button texture.
			if(bgt17.num_coin >= 4) {
				for(int i = 0; i <= ltr_uncheck.Length - 1; i++) {
					if(ltr_uncheck[i].renderer.renderer.enabled) {
						ltr_uncheck[i].renderer.enabled = false;
						ltr_uncheck[i].collider.enabled = false;
						// Setting i to the last index ends the loop, so one tap hides at most one
						// letter and charges 4 coins once.
						i = ltr_uncheck.Length - 1;
						dbAccess db = GetComponent<dbAccess>();
						bgt17.num_coin -= 4;
						db.OpenDB("bugtong.db");
						db.BasicQuery("update player_profile set profile_remain_points = " + bgt17.num_coin + " where profile_id = " + bgt17.profile_id + string.Empty);
						db.CloseDB();
					}
				}
			}
		
		}

}
