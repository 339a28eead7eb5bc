/*
 * Buys a letter hint for 4 coins. On release, if bgt2_23.num_coin is at least 4, the first of the
 * four ltr slots showing an empty_box material receives the material of its ltr_check partner at
 * the same index. That slot's collider is turned off, the partner is moved to (100, 100, 0), and
 * the lowered balance is written to player_profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_23_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	/// <summary>
	/// Static, shared by every instance; entry i names the ltr_check object used for slot i.
	/// </summary>
	public static string[] hint = new string[4];
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	
	
	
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
		
		if (bgt2_23.num_coin >= 4){
			
				   for(int i = 0; i <= ltr.Length-1; i++){
				      // Each material name must be at least nine characters for Substring(0,9).
				      if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				      {
						ltr[i].renderer.material = ltr_check[i].renderer.material;
						ltr[i].collider.enabled = false;
						ltr_check[i].transform.position = new Vector3(100, 100, 0);
						hint[i] = ltr_check[i].gameObject.name;
				         // Stops the loop after this pass, so one release fills at most one slot.
				         i = ltr.Length-1;
						
						        dbAccess db;
						        db=GetComponent<dbAccess>();
						
						        bgt2_23.num_coin -= 4;
						        db.OpenDB("bugtong.db");
						
						        db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_23.num_coin + " where profile_id = " + bgt2_23.profile_id + "");
						
						        db.CloseDB();
					}
				}
				// Raised on every release with at least 4 coins, even if no slot was empty.
				bgt2_23_ltr_click.counter++;
			}
		}
	

 }
