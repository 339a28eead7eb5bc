/*
 * Same riddle screen as bgt3_5, but for riddle 6 of level 3 with a four-letter answer. Start loads
 * the text, answer, coins and saved countdown. Update counts down and compares the four slot
 * letters with the answer each frame. The first correct frame stores points and time, marks the
 * riddle solved and picks the next one before the coin chain. Its static fields are what the
 * bgt3_6 hint buttons read and change.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt3_6 : MonoBehaviour {

    public TextMesh txtBugtong1;
    /// <summary>
    /// Restored into unlocked slots after a wrong full guess. Its name must begin with "empty_box"
    /// for the nine-character tests.
    /// </summary>
    public Material empty_box;

    private string bugtong1, word1, ans;

    public TextMesh txtCoins, txtSeconds, txtSec; 
    public GameObject correct_bg;

    public static string profile_id;
    public static int num_coin, bugtong_id,bugtong_nxt, level;
    /// <summary>
    /// Replaced in Start by the saved seconds. 250 is written back on timeout.
    /// </summary>
    public static float myTimer = 250;

    public AudioClip narrator, wrong, correct;
    /// <summary>
    /// Guards both the wrong-answer branch and the single play of the correct sound.
    /// </summary>
    public static bool audio_wrong = true;

    /// <summary>
    /// timer_start halts the countdown once solved. anim_start keeps the writes and coin chain to
    /// one frame.
    /// </summary>
    private bool timer_start = true, anim_start = true;

    /// <summary>
    /// Four slots here. The answer check, the full-slot test and the reset loop below all assume
    /// indexes 0 to 3.
    /// </summary>
    public GameObject[] ltr = new GameObject[4];
    public GameObject[] coins = new GameObject[5];
    public ParticleSystem[] conf = new ParticleSystem[3];
    /// <summary>
    /// Eight choices, even though there are only four slots.
    /// </summary>
    public GameObject[] ltr_choices = new GameObject[8];
    
    void Start () 
    {
        Screen.SetResolution (480, 800, true);
        level = 3;
        bugtong_id = 6;
        if (profile_check.narr_audio) {
            AudioSource.PlayClipAtPoint (narrator, Camera.main.transform.position);
        }

        dbAccess db1 = GetComponent<dbAccess>();
        db1.OpenDB("bugtong.db");

        // Riddle row: column 1 is the text with "LINE" line breaks, and column 2 is the answer.
        var sqlQuery = db1.SingleSelectWhere("level"+level+"_bugtong", "*", "bugtong"+level+"_id", "=", bugtong_id.ToString());
        bugtong1 = sqlQuery[1].ToString ();
        txtBugtong1.text = bugtong1.Replace ("LINE", "\n");
        word1 = sqlQuery[2].ToString ();

        // Active profile row: column 0 is the id, and column 3 is the coins.
        sqlQuery = db1.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
        num_coin = int.Parse (sqlQuery[3].ToString ());
        profile_id = sqlQuery[0].ToString ();

        //for timer
        sqlQuery = db1.SingleSelectWhereTwo ("level"+level+"_score", "*", "profile_id", "=", profile_id, "bugtong"+level+"_id", "=", bugtong_id.ToString ());
        // Resumes the countdown from the seconds saved in this profile's score row.
        myTimer = float.Parse (sqlQuery [3].ToString ());
        db1.CloseDB();
    }

    // Update is called once per frame
    void Update () 
    {
        txtCoins.text = num_coin.ToString();

        //for audio volume
        if (!GameObject.Find ("One shot audio")) {
            // Resets the volume only when no PlayClipAtPoint clip is playing.
            audio.volume = 0.5f;
        }

        //for timer
        if (timer_start) {
            if (myTimer > 0) {
                // Subtracts the frame time. "F0" rounds the display, so 0.4 shows as 0.
                myTimer -= Time.deltaTime;
                txtSeconds.text = myTimer.ToString ("F0");
            }
            if (myTimer <= 0) {
                // Asks for the timeout scene, then resets the time to 250 and copies levelscore2
                // into remaining points.
                Application.LoadLevel ("timesup");
                dbAccess db1 = GetComponent<dbAccess> ();
                db1.OpenDB ("bugtong.db");
                db1.BasicQuery ("update level"+level+"_score set score"+level+"_time = (250) where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
                db1.BasicQuery ("update player_profile set profile_remain_points = levelscore2 where profile_id = " + profile_id);
                db1.CloseDB ();
            }
        }
        
        //for the correct answer
        ans = ltr[0].renderer.material.name.Substring(0,1) + ltr[1].renderer.material.name.Substring(0,1) + ltr[2].renderer.material.name.Substring(0,1) + ltr[3].renderer.material.name.Substring(0,1);
        
        // Empty slots add "e", so only four correctly ordered letters match word1.
        if (ans == word1) {//correct
            // t is Time.time times 0.005. At 40 seconds it is 0.2, and from 200 seconds on it
            // clamps to 1.
            correct_bg.transform.position = Vector3.Lerp (correct_bg.transform.position, new Vector3 ((float)-4.8325e-07, (float)-6.589573e-07, (float)-0.5258341), Time.time * (float)0.005);
            timer_start = false;

            if (anim_start) {
                dbAccess db1 = GetComponent<dbAccess> ();
                db1.OpenDB ("bugtong.db");
                // First solved frame only: adds 5 points, then saves the seconds left and marks
                // the riddle 'Deactive' so it is not offered again.
                db1.BasicQuery ("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
                db1.BasicQuery ("update level"+level+"_score set score"+level+"_time = "+myTimer.ToString("F0")+", score"+level+"_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
                db1.CloseDB ();

                // The next riddle is picked before the coin chain is scheduled one second later.
                chkBgtNum ();
                Invoke ("anim1", 1);//for coins animation
            }

            //for confetti
            conf [0].enableEmission = true;
            conf [1].enableEmission = true;
            conf [2].enableEmission = true;

            if (audio_wrong) {
                audio.Stop ();
                AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
                audio_wrong = false;
            }
            anim_start = false;
        } else if (audio_wrong && ltr[0].renderer.material.name.Substring(0,9) != "empty_box" && ltr[1].renderer.material.name.Substring(0,9) != "empty_box" && ltr[2].renderer.material.name.Substring(0,9) != "empty_box" && ltr[3].renderer.material.name.Substring(0,9) != "empty_box") {//wrong
            AudioSource.PlayClipAtPoint (wrong, Camera.main.transform.position);
            // Clears the click counter kept by bgt3_6_ltr_click.
            bgt3_6_ltr_click.counter = 0;
            // Re-shows each choice whose first letter is on an unlocked slot. Slots filled by a
            // hint have no collider and are skipped.
            for(int x=0; x<=7; x++){
                for(int s = 0; s <= ltr.Length - 1; s++) {
                    if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[x].renderer.material.name.Substring(0,1)) {
                        ltr_choices[x].renderer.enabled = true;
                        ltr_choices[x].collider.enabled = true;
                    }
                }
            }
            // Empties only unlocked slots, which leaves the guess incomplete, so this branch won't
            // repeat next frame.
            for(int y=0; y<=3; y++){
                if(ltr[y].collider.enabled){
                    ltr[y].renderer.material = empty_box;
                }
            }
        }

        //for ESC button
        if (Input.GetKeyDown (KeyCode.Escape)) {
            // Leaves for "main" without saving the timer or coins.
            Application.LoadLevel ("main");
        }
    }

    /// <summary>
    /// Coin chain: one second after solving, then half a second per step. Each step destroys the
    /// previous coin and plays the next.
    /// </summary>
    void anim1(){
        coins [0].animation.Play ();
        Invoke ("anim2", 0.5f);
    }

    void anim2(){
        Destroy (coins [0]);
        coins [1].animation.Play ();
        Invoke ("anim3", 0.5f);
    }

    void anim3(){
        Destroy (coins [1]);
        coins [2].animation.Play ();
        Invoke ("anim4", 0.5f);
    }

    void anim4(){
        Destroy (coins [2]);
        coins [3].animation.Play ();
        Invoke ("anim5", 0.5f);
    }

    void anim5(){
        Destroy (coins [3]);
        coins [4].animation.Play ();
        Invoke ("anim6", 0.5f);
    }

    void anim6(){
        Destroy (coins [4]);
        // Adds to the shown count only. The database was updated on the solved frame.
        num_coin = num_coin + 5;
    }

    //pause
    void OnApplicationPause ()
    {
        // Saves the seconds left, and the coins as the text currently shown.
        dbAccess db1 = GetComponent<dbAccess>();
        db1.OpenDB("bugtong.db");
        db1.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
        db1.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
        db1.CloseDB();
    }

    //exit button
    void OnApplicationQuit ()
    {
        // Repeats the pause saves when the application quits.
        dbAccess db1 = GetComponent<dbAccess>();
        db1.OpenDB("bugtong.db");
        db1.BasicQuery("update level"+level+"_score set score"+level+"_time = '"+myTimer.ToString("F0")+"' where (profile_id = " + profile_id + ") and (bugtong"+level+"_id = " + bugtong_id + ")");
        db1.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
        db1.CloseDB();
    }

    /// <summary>
    /// Adds an 'Active' score row for the riddle rand chose, unless this profile already has one.
    /// </summary>
    void sunod()
    {
        rand ();
        dbAccess db1 = GetComponent<dbAccess>();
        db1.OpenDB("bugtong.db");
        var sqlQuery = db1.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "bugtong"+level+"_id", "=", bugtong_nxt.ToString ());
        if (sqlQuery.Count < 1) {
            db1.BasicQuery ("insert into level"+level+"_score(profile_id,bugtong"+level+"_id,score"+level+"_time,score"+level+"_status)values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + myTimer.ToString("F0") + "', 'Active')");
            db1.CloseDB ();
        } 
        else {
            db1.CloseDB();
        }
    }

    /// <summary>
    /// Candidates are 1 to bgtLast minus 1. rand retries while the pick equals riddle 6 or is
    /// already 'Deactive' for this profile.
    /// </summary>
    void rand()
    {
        bugtong_nxt = Random.Range (1, btnMaglaro_click.bgtLast);
        if (bugtong_nxt == bugtong_id) {
            rand();
        } 
        else 
        {
            dbAccess db1 = GetComponent<dbAccess>();
            db1.OpenDB("bugtong.db");
            var sqlQuery = db1.SingleSelectWhereThree("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score"+level+"_status", "=", "'Deactive'", "bugtong"+level+"_id", "=", bugtong_nxt.ToString ());
            db1.CloseDB();

            if (sqlQuery.Count > 0) {
                rand ();
            }
        }
    }

    /// <summary>
    /// Reaching 50 solved riddles in the level requests "ClickTimes". sunod is called regardless.
    /// </summary>
    void chkBgtNum(){
        dbAccess db1 = GetComponent<dbAccess>();
        db1.OpenDB("bugtong.db");
        var sqlQuery = db1.SingleSelectWhereTwo("level"+level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString (), "score"+level+"_status", "=", "'Deactive'");
        db1.CloseDB();
        if (sqlQuery.Count >= 50) {
            Application.LoadLevel ("ClickTimes");
        }
        sunod ();
    }
}
