using UnityEngine;
 
// ADD & REMOVE HINT
 
public class bgt2_9_hint_remove : MonoBehaviour {
	
	public GameObject[] ltr_uncheck = new GameObject[6];
	
	public Texture clicked;
    public Texture unclicked;

    void Start () {
	
	}
	
	void Update () {
		
	}
	
    void OnMouseDown()
    {
      this.gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
      this.gameObject.renderer.material.mainTexture = unclicked;
        // Removing a letter costs 4 coins; below that the click does nothing.
        if(bgt2_9.num_coin >= 4)
		{
			for(int x=0; x<=ltr_uncheck.Length-1; x++)
			{
				// Only a choice that is still visible can be removed, and the first one found is
				// hidden for good.
				if(ltr_uncheck[x].renderer.enabled)
				{
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					// Ends the loop so that one click removes a single choice and charges 4 coins
					// once.
					x = ltr_uncheck.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt2_9.num_coin = bgt2_9.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt2_9.num_coin+" where profile_id = "+bgt2_9.profile_id+"");
  					db.CloseDB();
				}
			}
		}
    }
}
