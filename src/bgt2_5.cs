/*
 * Runs one riddle screen where the player fills seven letter slots. Start loads the riddle text,
 * its answer word, the active profile's coins and the saved countdown from bugtong.db. Update then
 * counts down and rebuilds the answer from the first letter of each slot's material name,
 * comparing it with the stored word. A correct answer is written back once, guarded by anim_start;
 * chkBgtNum, sunod and rand then pick and register the next riddle, while anim1 to anim6 play the
 * coin animation in a timed chain. A full but wrong board returns the letters to their tiles.
 * Static fields such as num_coin, level, bugtong_id and audio_wrong are shared with the tile,
 * hint, skip and next-button scripts.
 */
using UnityEngine;
using System.Collections;

public class bgt2_5 : MonoBehaviour
{
    /// <summary>
    /// Remaining seconds. It is static so the skip script can store it, and Start replaces the 300
    /// with the value saved in the score row.
    /// </summary>
    public static float myTimer = 300;
    public TextMesh txtBugtong1, txtCoins, txtSeconds, txtSec;
    public Material empty_box;
    public static string profile_id;    
    /// <summary>
    /// Answer slots in reading order. Each slot's material name starts with its letter, or with
    /// "empty_box" while the slot is unfilled.
    /// </summary>
    public GameObject[] ltr = new GameObject[7];
    private string bugtong1, word1, ans;
    /// <summary>
    /// Coin objects that anim1 to anim6 animate and then destroy, one every half second.
    /// </summary>
    public GameObject[] coins = new GameObject[5];
    /// <summary>
    /// Cleared once the answer is right, which freezes myTimer at the value written to the score
    /// row.
    /// </summary>
    private bool timer_start = true;
    public static int num_coin, bugtong_id, bugtong_nxt;
    public static int level;
    public GameObject correct_bg;
    public ParticleSystem[] conf = new ParticleSystem[3];
    /// <summary>
    /// Letter tiles the player taps. A tile with its renderer and collider off has its letter
    /// sitting in a slot.
    /// </summary>
    public GameObject[] ltr_choices = new GameObject[8];
    public AudioClip narrator, wrong, correct;  
    /// <summary>
    /// Stays true until the first frame with a correct answer. The point update, the next-riddle
    /// choice and the coin chain therefore happen only once, although that branch runs every frame.
    /// </summary>
    private bool anim_start = true;
    /// <summary>
    /// Static so the tile scripts can set it back to true. While it is false, neither the correct
    /// clip nor the wrong-answer reset runs again.
    /// </summary>
    public static bool audio_wrong = true;

    void Start()
    {
        // Fullscreen portrait at 480 by 800.
        Screen.SetResolution(480, 800, true);

        txtCoins.renderer.material.color = Color.black;
        txtSeconds.renderer.material.color = Color.black;
        txtSec.renderer.material.color = Color.black;

        level = 2;
        bugtong_id = 5;
        if (profile_check.narr_audio == true)
        {
            AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
        }

        // COLLECTING DATA FOR BUGTONG
        dbAccess DB = GetComponent<dbAccess>();
        DB.OpenDB("bugtong.db");

        // Row values are read by column position: [1] is the riddle text and [2] is the answer
        // word that Update compares against.
        ArrayList rowList = DB.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
        bugtong1 = rowList[1].ToString();
        // The stored text marks its line breaks with the token LINE.
        txtBugtong1.text = bugtong1.Replace("LINE", "\n");
        word1 = rowList[2].ToString();

        // The row with status 'Active' supplies the profile: [0] is its id, used in every later
        // query, and [3] is its coin count.
        rowList = DB.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
        num_coin = int.Parse(rowList[3].ToString());
        profile_id = rowList[0].ToString();

        // Column [3] of this profile's score row for the riddle holds the seconds left when it was
        // last saved, so a resumed riddle continues its countdown.
        rowList = DB.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
        myTimer = float.Parse(rowList[3].ToString());

        DB.CloseDB();
    }

    void Update()
    {        
        txtCoins.text = num_coin.ToString();

        // PlayClipAtPoint plays each clip on a temporary object named "One shot audio". Once no
        // such object is left, the scene's own AudioSource is set to half volume.
        if (!GameObject.Find("One shot audio"))
        {
            audio.volume = 0.5f;
        }

        if (timer_start == true)
        {
            if (myTimer > 0)
            {
                myTimer -= Time.deltaTime;
                // F0 rounds the value, so 299.6 shows as "300".
                txtSeconds.text = myTimer.ToString("F0");
            }
            if (myTimer <= 0)
            {
                // When time runs out, the timesup scene is requested, 300 is written back as this
                // riddle's saved time, and remaining points are set from the profile's levelscore1
                // column.
                Application.LoadLevel("timesup");

                dbAccess DB = GetComponent<dbAccess>();
                DB.OpenDB("bugtong.db");
                DB.BasicQuery("update level" + level + "_score set score" + level + "_time = (300) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                DB.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
                DB.CloseDB();
            }
        }

        // An empty slot contributes the "e" of empty_box, so a partly filled board is also
        // compared and cannot match a word unless the word has an "e" in that place.
        ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) + ltr[2].renderer.material.name.Substring(0, 1) + ltr[3].renderer.material.name.Substring(0, 1) + ltr[4].renderer.material.name.Substring(0, 1) + ltr[5].renderer.material.name.Substring(0, 1) + ltr[6].renderer.material.name.Substring(0, 1);
        if (ans == word1)
        {
            // The Lerp factor grows with Time.time. At 100 s it is 0.5, so each frame the
            // background covers half the remaining distance to the fixed point. From 200 s onward
            // the factor is at least 1, and the background lands there at once.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325E-07f, -6.589573E-07f, -0.5258341f), Time.time * 0.005f);
            timer_start = false;
            if (anim_start == true)
            {
                dbAccess DB = GetComponent<dbAccess>();
                DB.OpenDB("bugtong.db");
                // Adds 5 to total and remaining points, then stores the rounded seconds left and
                // marks the riddle 'Deactive'. rand and the skip script use that status to exclude
                // solved riddles.
                DB.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
                DB.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                DB.CloseDB();
                // chkBgtNum picks and registers the next riddle before the coin chain starts one
                // second later.
                chkBgtNum();
                Invoke("anim1", 1.0f);
            }
            conf[0].enableEmission = true;
            conf[1].enableEmission = true;
            conf[2].enableEmission = true;
            // audio_wrong doubles as a play-once flag for the correct clip.
            if (audio_wrong == true)
            {
                audio.Stop();
                AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
                audio_wrong = false;
            }
            anim_start = false;
            
        }
        else if (audio_wrong && (ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[3].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[4].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[5].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[6].renderer.material.name.Substring(0, 9) != "empty_box") )
        {
            // Reached when audio_wrong is set, every slot's material name starts with something
            // other than "empty_box", and the word does not match. The condition expects every
            // slot name to have at least nine characters.
            AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
            // Resets the shared tap counter, which bgt2_5_ltr_click raises and caps at 4.
            bgt2_5_ltr_click.counter = 0;
            // new_ltr runs from 0 to ltr.Length, covering the eight ltr_choices entries 0 to 7. A
            // choice tile is shown and made clickable again if any still-clickable slot holds its
            // first letter. Slots filled by a hint have their collider off and keep their letters.
            // When letters repeat, every tile carrying that letter is restored.
            for (int new_ltr = 0; new_ltr <= ltr.Length; new_ltr++)
            {
                for (int s = 0; s <= ltr.Length - 1; s++)
                {
                    if (ltr[s].collider.enabled == true && ltr[s].renderer.material.name.Substring(0,1) == ltr_choices[new_ltr].renderer.material.name.Substring(0,1))
                    {
                        ltr_choices[new_ltr].renderer.enabled = true;
                        ltr_choices[new_ltr].collider.enabled = true;
                    }
                }
            }
            // Empties the same clickable slots, leaving hint letters in place, so on the next
            // frame the board no longer reads as full.
            for (int ltr_click = 0; ltr_click <= ltr.Length - 1; ltr_click++)
            {
                if (ltr[ltr_click].collider.enabled == true)
                {
                    ltr[ltr_click].renderer.material = empty_box;
                }
            }
        }

        if (Input.GetKeyDown("escape"))
        {
            Application.LoadLevel("main");
        }

    }

    /// <summary>
    /// Coin chain: anim1 fires 1 s after the solve, then one step follows every 0.5 s. Each step
    /// destroys the previous coin and animates the next.
    /// </summary>
    void anim1()
    {
        coins[0].animation.Play();
        Invoke("anim2", 0.5f);
    }
    void anim2()
    {
        Destroy(coins[0]);
        coins[1].animation.Play();
        Invoke("anim3", 0.5f);
    }
    void anim3()
    {
        Destroy(coins[1]);
        coins[2].animation.Play();
        Invoke("anim4", 0.5f);
    }
    void anim4()
    {
        Destroy(coins[2]);
        coins[3].animation.Play();
        Invoke("anim5", 0.5f);
    }
    void anim5()
    {
        Destroy(coins[3]);
        coins[4].animation.Play();
        Invoke("anim6", 0.5f);
    }
    void anim6()
    {
        Destroy(coins[4]);
        // The +5 reaches num_coin, and so the display, about 3.5 s after the solve (1 + 5 × 0.5).
        // The database already received its +5 at solve time.
        num_coin += 5;
    }

    /// <summary>
    /// On pause, saves the rounded seconds left for this riddle and the coin count as currently
    /// displayed.
    /// </summary>
    void OnApplicationPause()
    {
        dbAccess DB = GetComponent<dbAccess>();
        DB.OpenDB("bugtong.db");
        DB.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
        DB.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
        DB.CloseDB();
    }
    /// <summary>
    /// On quit, writes the same two values as the pause handler.
    /// </summary>
    void OnApplicationQuit()
    {
        dbAccess DB = GetComponent<dbAccess>();
        DB.OpenDB("bugtong.db");
        DB.BasicQuery("update level" + level + "_score set score" + level + "_time = '" + myTimer.ToString("F0") + "' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
        DB.BasicQuery("update player_profile set profile_remain_points = " + txtCoins.text + " where profile_id = " + profile_id);
        DB.CloseDB();
    }

    /// <summary>
    /// Picks bugtong_nxt through rand, then adds an 'Active' score row for it carrying the current
    /// seconds left, unless this user already has a row for it. Start reads its timer from that row
    /// when the riddle loads.
    /// </summary>
    void sunod()
    {
        rand();
        dbAccess DB = GetComponent<dbAccess>();
        DB.OpenDB("bugtong.db");
        ArrayList rowList = DB.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", (profile_check.user_id).ToString(), "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
        if (rowList.Count < 1)
        {
            DB.BasicQuery("insert into level" + level + "_score(profile_id,bugtong" + level + "_id,score" + level + "_time,score" + level + "_status)values(" + profile_check.user_id + ", " + bugtong_nxt + ", '" + (myTimer.ToString("F0")) + "', 'Active')");
            DB.CloseDB();
        }
        else
        {
            DB.CloseDB();
        }
    }

    void rand()
    {
        // Random.Range with ints excludes the upper bound, so ids run from 1 to bgtLast − 1.
        bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
        // Draws again, recursively, when the id equals the current riddle or when this user's
        // score row for it is 'Deactive'. Each draw opens and closes the database.
        if (bugtong_nxt == bugtong_id)
        {
            rand();
        }
        else
        {
            dbAccess DB = GetComponent<dbAccess>();
            DB.OpenDB("bugtong.db");
            ArrayList rowList = DB.SingleSelectWhereThree("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'", "bugtong" + level + "_id", "=", bugtong_nxt.ToString());
            DB.CloseDB();
            if (rowList.Count > 0)
            {
                rand();
            }
        }
    }

    void chkBgtNum()
    {
        dbAccess DB = GetComponent<dbAccess>();
        DB.OpenDB("bugtong.db");
        // Counts this user's 'Deactive' rows for the level. At 50 or more the FindTheDiff scene is
        // requested, and sunod still runs afterwards.
        ArrayList rowList = DB.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");
        DB.CloseDB();

        if (rowList.Count >= 50)
        {
            Application.LoadLevel("FindTheDiff");
        }

        sunod();
    }
}
