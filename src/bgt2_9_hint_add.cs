using UnityEngine;
 
// ADD & REMOVE HINT
 
public class bgt2_9_hint_add : MonoBehaviour {
	
	
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
	public static string[] hint = new string[6];
	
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
        // Buying a letter costs 4 coins, so the button does nothing below that balance.
        if(bgt2_9.num_coin >= 4)
		{
			for(int x=0; x<=ltr.Length-1; x++)
			{
				// The first box whose material name starts with "empty_box" is filled; a name
				// shorter than nine characters would throw here.
				if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box")
				{
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100,100,0);
					hint[x] = ltr_check[x].gameObject.name;
					// Setting x to the last index ends the loop after this pass, so one click
					// fills at most one box.
					x = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt2_9.num_coin = bgt2_9.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt2_9.num_coin+" where profile_id = "+bgt2_9.profile_id+"");
  					db.CloseDB();
				}
			}
			// This runs even when no box was empty, so the counter can rise without a coin being
			// spent.
			bgt2_9_ltr_click.counter++;
		}
    }
}
