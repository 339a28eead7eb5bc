/*
 * Creates a profile named profile_check.profile_name only when player_profile has fewer than five
 * rows and no row has that name. It marks every profile Deactive, inserts the new one as Active
 * with zero points, and reloads the scene after 0.3 seconds. A taken name sets
 * profile_check.btnGets, and five or more profiles set profile_check.btnMax.
 */
using UnityEngine;
using System.Collections;

public class btnGumawaNgBago_click : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture=unclicked;

		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");

		ArrayList getAll = db.SelectAny ("player_profile", "profile_name");

		Debug.Log (getAll.ToString());

		if (getAll.Count < 5) {
			
			getAll = db.SingleSelectWhere ("player_profile", "*", "profile_name", "=", "'" + profile_check.profile_name.ToString ().Replace ("'", "''") + "'");
			
			if (getAll.Count < 1) {

				profile_check.btnNew = false;

				// Deactivating all rows first leaves the inserted row as the only Active profile.
				db.BasicQuery ("update player_profile set profile_status = 'Deactive'");
				db.BasicQuery ("insert into player_profile(profile_name, profile_total_points, profile_remain_points, profile_status) values('" + profile_check.profile_name.ToString ().Replace ("'", "''") + "', 0, 0, 'Active')");
				
				Invoke ("refresh_main", 0.3f);

			} else {

				profile_check.btnGets = true;

			}

		} else {
			
			profile_check.btnMax = true;

		}



		// The connection closes here on every path.
		db.CloseDB ();
	}
	
	void refresh_main () {
		profile_check.profile_name = "Manlalaro";
		profile_check.btnNew = false;
		Application.LoadLevel (Application.loadedLevel);
	}
	
}
