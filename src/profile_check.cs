/*
 * Main menu. Start loads profile names into comboBoxList, records the 'Active' profile as user and
 * user_id, and opens the new-profile panel when no profile exists. Update slides each panel on or
 * off screen according to its static flag and handles Escape. OnGUI draws the text fields, profile
 * list and message boxes tied to the same flags. This class only reads and clears the btn flags
 * and never sets them true.
 */
using UnityEngine;
using System.Collections;

public class profile_check : MonoBehaviour {
	
	public GameObject new_profile_bg, select_profile_bg, exit_bg 
						, new_bg, settings_bg;
	
	public TextMesh txtNewProfile, txtNewProfile2, txtMamiliNewProfile 
					, txtExit, txtUser, txtNar, txtVol;
	public static bool InitMenu;
	
	public static string profile_name = "Manlalaro";
	
	/// <summary>
	/// Riddle screens read this before playing the narrator clip.
	/// </summary>
	public static bool narr_audio = true;
 		
	public static bool btnManlalaro	= false
					, btnNew		= false
					, btnGets 		= false
					, btnExit 		= false
					, btnMax 		= false
					, btnSame 		= false
					, btnSett		= false
					, btnCredits	= false;						
					
	public static string user;
	public static string user_id;
	
	/// <summary>
	/// At 1 the map plays no transition; map_script animates 2 to 5.
	/// </summary>
	public static int cur_lvl = 1;
	
	public GUIStyle font, font_credit;
	
	public static GUIContent[] comboBoxList;
    private profile_list comboBoxControl = new profile_list();
    public GUIStyle listStyle = new GUIStyle();
    public static int selectedItemIndex;
		
	// Use this for initialization
	void Start () {
		Screen.SetResolution(480, 800, true);
		
		txtNewProfile.renderer.material.color = Color.black;
		txtNewProfile2.renderer.material.color = Color.black;
		txtMamiliNewProfile.renderer.material.color = Color.black;
		txtExit.renderer.material.color = Color.white;
		txtNar.renderer.material.color = Color.black;
		txtVol.renderer.material.color = Color.black;


		txtMamiliNewProfile.text = "Pumili / Gumawa ng\nManlalaro (max. 5)";
		txtExit.text = "Sigurado ka ba?";
		txtNewProfile.text = "Bagong Manlalaro";
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList manlalaro = db.SelectAny("player_profile","profile_name"); 
		
		Debug.Log(manlalaro.ToString ());
		
		// An empty profile table opens the new-profile panel at once.
		if(manlalaro.Count < 1){
			
			InitMenu = true;
			
		}
		
		comboBoxList = new GUIContent[manlalaro.Count];
		
		for (int i = 0; i != manlalaro.Count; i++) {
			comboBoxList[i] = new GUIContent( manlalaro[i].ToString () );
		}
		
		ArrayList activeId = db.SingleSelectWhere("player_profile","*","profile_status" , "=", "\'Active\'");
		
		// Index 0 is the profile id and index 1 its name; with no active row, user and user_id
		// keep their earlier values.
		if(activeId.Count > 1){
			user = activeId[1].ToString();
			user_id = activeId[0].ToString ();
		}
		
		txtUser.text = "Hi! "+user;
		
		// This level 1 count is only logged.
		if(user_id != null){
			ArrayList qry2 = db.SingleSelectWhereTwo ("level1_score", "*", "profile_id", "=", user_id.ToString(),"score1_status", "=", "'Deactive'");
			Debug.Log (qry2.Count);
		}
		
		db.CloseDB();
	}
	
	// Update is called once per frame
	void Update () {
		
		//panel1
		
		if(InitMenu){
			// Time.time * 2 reaches 1 after half a second, after which the panel jumps straight to
			// its target.
			new_profile_bg.transform.position = Vector3.Lerp (new_profile_bg.transform.position, new Vector3(-0.00000005602003f,	-3.242748f,	-0.4300004f), Time.time * 2);
		}else{
			new_profile_bg.transform.position = Vector3.Lerp (new_profile_bg.transform.position, new Vector3(-0.00000005602003f, -8.99638f,	-0.4300011f), 0.1f);
		}
		
		if(btnManlalaro){
			// A factor of 0.5 halves the remaining distance each frame, so an opening panel is in
			// place within a few frames. Closing uses 0.1 and slides out more slowly.
			select_profile_bg.transform.position = Vector3.Lerp (select_profile_bg.transform.position, new Vector3(-0.00000005602003f,	-3.242748f,	-0.4300004f), 0.5f);
		}else{
			select_profile_bg.transform.position = Vector3.Lerp (select_profile_bg.transform.position, new Vector3(-0.00000005602003f, -8.99638f,	-0.4300011f), 0.1f);
		}
		
		if(btnNew){
			new_bg.transform.position = Vector3.Lerp (new_bg.transform.position, new Vector3(-0.00000005602003f,	-3.242748f,	-0.4300004f), 0.5f);
		}else{
			new_bg.transform.position = Vector3.Lerp (new_bg.transform.position, new Vector3(-0.00000005602003f, -8.99638f,	-0.4300011f), 0.1f);
		}
		
		if(btnSett){
			settings_bg.transform.position = Vector3.Lerp (settings_bg.transform.position, new Vector3(-0.00000005602003f,	-3.242748f,	-0.4300004f), 0.5f);
		}else{
			settings_bg.transform.position = Vector3.Lerp (settings_bg.transform.position, new Vector3(-0.00000005602003f, -8.99638f,	-0.4300011f), 0.1f);
		}
		
		if(btnExit){
			exit_bg.transform.position = Vector3.Lerp (exit_bg.transform.position, new Vector3(-0.00000005602003f,	-3.242748f,	-0.4300004f), 0.5f);
		}else{
			exit_bg.transform.position = Vector3.Lerp (exit_bg.transform.position, new Vector3(-0.00000005602003f, -8.99638f,	-0.4300011f), 0.1f);
		}
		
		// This check runs before the one below, so Escape with a panel open only closes panels. In
		// the reverse order, the cleared flags would also trigger the quit in the same frame.
		if(!btnManlalaro && !btnGets && !btnMax && !btnSame && !btnSett && !btnCredits && !btnNew && !btnExit){
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Application.Quit();
			}
		}
		
		//disable panels
		
		 if(btnManlalaro || btnGets || btnMax || btnSame || btnSett || btnCredits || btnNew || btnExit){
			if (Input.GetKeyDown (KeyCode.Escape)) {
				btnManlalaro = false;
				btnMax = false;
				btnGets = false;
				btnSame = false;
				btnSett = false;
				btnCredits = false;
				
				btnNew = false;
				btnExit = false;
			}
		}
			
	}
	
	void OnGUI () {
		
		if(InitMenu){
			// The name is capped at 10 characters and kept in the static profile_name.
			profile_name = GUI.TextField (new Rect(113,580,150,30), profile_name, 10, font);
		}
		
		if(btnManlalaro){
			
			// The current index is used to read comboBoxList, so the list must not be empty while
			// btnManlalaro is set.
			selectedItemIndex = comboBoxControl.GetSelectedItemIndex();
			
            selectedItemIndex = comboBoxControl.List ( new Rect(167,540,150,30), comboBoxList[selectedItemIndex].text, comboBoxList, listStyle );
			
		}
		
		if(btnNew){
			profile_name = GUI.TextField (new Rect(113,580,150,30), profile_name, 10, font);
		}
		
		if(btnGets){
			GUI.Box (new Rect(65,130,350,130), "May manlalaro nang nakapangalan\nkay '" + profile_name  + "'", listStyle	);
			
			// Each message box stays open until its button clears its flag.
			if(GUI.Button(new Rect(190,220,100,25), "Naiintindihan") )
			{
				btnGets = false;
			}
			
		}
		
		if(btnMax){
			GUI.Box (new Rect(65,130,350,130), "Hindi na maaaring gumawa pa\ndahil may 4 nang manlalaro", listStyle	);
			
			if(GUI.Button(new Rect(190,220,100,25), "Naiintindihan") )
			{
				btnMax = false;
			}
			
		}
		
		if(btnSame){
			GUI.Box (new Rect(65,130,350,130), "Hindi pwedeng burahin ang\nkasalukuyang manlalaro", listStyle	);
			
			if(GUI.Button(new Rect(190,220,100,25), "Naiintindihan") )
			{
				btnSame = false;
			}
			
		}
		
		// The credits panel stays up until its back button clears btnCredits.
		if(btnCredits){
			GUI.Box (new Rect(40,130,400,420), "\n\nMga Lumikha\n\nSantos, Maria A.\nReyes, Jose B.\nCruz, Ana C.\nGarcia, Pedro D.\nLopez, Carla E.\n\nBSCS 504-A\nExample Institute\n\n", font_credit);
			
			if(GUI.Button(new Rect(190,508,100,25), "Bumalik") )
			{
				btnCredits = false;
			}
		}
		
		
	}
	
}
