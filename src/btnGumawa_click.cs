/*
 * On release, clears profile_check.InitMenu, inserts a profile named profile_check.profile_name as
 * Active with zero points, and reloads the scene after 0.3 seconds. It does not check the profile
 * count or whether the name is already used.
 */
using UnityEngine;

public class btnGumawa_click : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture=unclicked;

		profile_check.InitMenu = false;

		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");

		// Doubling single quotes keeps the name inside one SQL string literal.
		db.BasicQuery ("insert into player_profile(profile_name, profile_total_points, profile_remain_points, profile_status) values('" + profile_check.profile_name.ToString ().Replace ("'", "''") + "', 0, 0, 'Active')");

		db.CloseDB ();
		Invoke ("refresh_main", 0.3f);
	}
	
	void refresh_main () {
		profile_check.profile_name = "Manlalaro";
		Application.LoadLevel (Application.loadedLevel);
	}
	
}
