/*
 * On release, subtracts 30 from the current profile's remaining points without going below zero,
 * then loads the map scene.
 */
using UnityEngine;
using System.Collections;

public class btnEnd_click : MonoBehaviour {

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

		ArrayList allText;

		allText = db.SingleSelectWhere ("player_profile", "*", "profile_id", "=", profile_check.user_id);

		// Element 3 of the result is read as the remaining points. For example, 45 becomes 15,
		// while 25 is set to 0 rather than -5.
		if (int.Parse (allText [3].ToString ()) >= 30) {
			db.BasicQuery ("update player_profile set profile_remain_points = (profile_remain_points - 30) where profile_id = " + profile_check.user_id + "");
		} else {
			db.BasicQuery ("update player_profile set profile_remain_points = 0 where profile_id = " + profile_check.user_id + "");
		}

		db.CloseDB ();

		Application.LoadLevel ("map");

	}
}
