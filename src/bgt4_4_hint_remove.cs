using UnityEngine;
using Mono.Data.SqliteClient;

/// <summary>
/// Hint button that spends 4 coins to hide one of three wrong letter choices.
/// </summary>
public class bgt4_4_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[3];
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp () 
	{
		gameObject.renderer.material.mainTexture = unclicked;
		

        // Below 4 coins the press does nothing, so the balance stays non-negative.
        if (bgt4_4.num_coin >= 4)
        {
            for (int i = 0; i <= ltr_uncheck.Length - 1; i++)
            {
                if (ltr_uncheck[i].renderer.enabled == true)
                {
                    ltr_uncheck[i].renderer.enabled = false;
                    ltr_uncheck[i].collider.enabled = false;
                    // Ends the loop so only one choice goes per press.
                    i = ltr_uncheck.Length - 1;

                    dbAccess db = GetComponent<dbAccess>();

                   
                    // Balance drops before it is written, e.g. 9 becomes 5.
                    bgt4_4.num_coin = bgt4_4.num_coin - 4;
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = " + bgt4_4.num_coin + " where profile_id = " + bgt4_4.profile_id + "");
                    db.CloseDB();
                }
            }
        }
		
	}	
}
