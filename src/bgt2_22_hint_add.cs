/*
 * Buys a letter hint for 4 coins. Pressing shows the clicked texture. On release, if
 * bgt2_22.num_coin is at least 4, the first ltr slot whose material name starts with empty_box
 * takes the material of the ltr_check object at the same index and loses its collider, and the
 * lowered coin count is written to player_profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_22_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	/// <summary>
	/// Static, so every instance shares it; slot i holds the name of the ltr_check object used to
	/// fill slot i.
	/// </summary>
	public static string[] hint = new string[6];
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
		void OnMouseDown(){
	     	gameObject.renderer.material.mainTexture = clicked;
	
	 }
	
	 void OnMouseUp() {
	     	gameObject.renderer.material.mainTexture = unclicked;
		if (bgt2_22.num_coin >= 4){
			
				   for(int i = 0; i <= ltr.Length-1; i++){
				      if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				      {
						ltr[i].renderer.material = ltr_check[i].renderer.material;
						ltr[i].collider.enabled = false;
						ltr_check[i].transform.position = new Vector3(100, 100, 0);
						hint[i] = ltr_check[i].gameObject.name;
				         // Setting i to the last index ends the loop after this pass, so a release
				         // fills at most one slot and spends 4 coins once.
				         i = ltr.Length-1;
						
						        dbAccess db;
						        db=GetComponent<dbAccess>();
						
						        bgt2_22.num_coin -= 4;
						        db.OpenDB("bugtong.db");
						
						        db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_22.num_coin + " where profile_id = " + bgt2_22.profile_id + "");
						
						        db.CloseDB();
					}
				}
				// Raised on every release made with at least 4 coins, whether or not an empty slot
				// was found.
				bgt2_22_ltr_click.counter++;
			}
		}
	

 }
