/*
 * Selects a profile. On release it marks every player_profile row 'Deactive' and the row matching
 * the chosen combo box name 'Active'. After 0.3 seconds it sets profile_check.profile_name and
 * reloads the current scene.
 */
using System;
using UnityEngine;

public class btnPiliin_click : MonoBehaviour
{
    public Texture clicked, unclicked;

    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;

    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;

        profile_check.btnManlalaro = false;

        dbAccess dbprof = GetComponent<dbAccess>();
        dbprof.OpenDB("bugtong.db");
        dbprof.BasicQuery("update player_profile set profile_status = 'Deactive'");
        // A null entry text becomes an empty name, which matches no profile.
        string selectedName = profile_check.comboBoxList[profile_check.selectedItemIndex].text ?? string.Empty;
        // Doubling single quotes keeps a name containing an apostrophe inside the SQL string
        // literal.
        dbprof.BasicQuery("update player_profile set profile_status = 'Active' where profile_name = '" + selectedName.Replace("'", "''") + "'");

        dbprof.CloseDB();
        Invoke("refresh_main", 0.3f);         
    }

    void refresh_main()
    {
        profile_check.profile_name = "Manlalaro";
        Application.LoadLevel(Application.loadedLevel);
    }
}
