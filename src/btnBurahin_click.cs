/*
 * On release, deletes the profile selected in profile_check's combo box from player_profile and
 * reloads the scene after 0.3 seconds. If the selected name is the current user, it only sets
 * profile_check.btnSame.
 */
using UnityEngine;

public class btnBurahin_click : MonoBehaviour {
	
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

		if(profile_check.user != profile_check.comboBoxList[profile_check.selectedItemIndex].text) {
			
			profile_check.btnManlalaro = false;

			db.OpenDB ("bugtong.db");
			// Single quotes are doubled so the name stays one SQL string literal, and null text
			// becomes an empty name.
			db.BasicQuery ("delete from player_profile where profile_name = '" + (profile_check.comboBoxList [profile_check.selectedItemIndex].text ?? "").Replace ("'", "''") + "'");
			db.CloseDB ();
			Invoke ("refresh_main", 0.3f);

		} else {
			
			profile_check.btnSame = true;

		}


	}

	/// <summary>
	/// profile_name goes back to its default text before the scene reloads.
	/// </summary>
	void refresh_main () {
		profile_check.profile_name = "Manlalaro";
		Application.LoadLevel (Application.loadedLevel);
	}

}
