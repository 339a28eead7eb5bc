using UnityEngine;
using Mono.Data.SqliteClient;


/// <summary>
/// Hint button that spends 4 coins to hide one wrong letter choice; the renderer flag doubles as
/// the "still offered" marker.
/// </summary>
public class bgt4_30_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[6];

	// Use this for initialization
	void Start () {
		
	}

    // Update is called once per frame
    void Update() {


       
    }

	/// <summary>
	/// The pressed texture stays until OnMouseUp restores it.
	/// </summary>
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp () 
	{
		gameObject.renderer.material.mainTexture = unclicked;

        // Nothing happens below 4 coins, so the stored balance never goes negative from this
        // button.
        if (bgt4_30.num_coin >= 4)
        {
            for (int i = 0; i <= ltr_uncheck.Length - 1; i++)
            {
                if (ltr_uncheck[i].renderer.enabled == true)
                {
                    ltr_uncheck[i].renderer.enabled = false;
                    ltr_uncheck[i].collider.enabled = false;
                    // Pushing i to the last index ends the loop after this pass, so only the first
                    // visible choice is hidden per press.
                    i = ltr_uncheck.Length - 1;

                    dbAccess db = GetComponent<dbAccess>();

                   

                    // The static balance is lowered before the write so the row stores the new
                    // value, e.g. 10 becomes 6.
                    bgt4_30.num_coin = bgt4_30.num_coin - 4;
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = " + bgt4_30.num_coin + " where profile_id = " + bgt4_30.profile_id + "");
                    db.CloseDB();
                }
            }
        }
	}	
}
