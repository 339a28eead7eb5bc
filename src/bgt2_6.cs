/*
 * Runs one riddle screen with nine letter slots and ten choice tiles. Start reads the riddle text,
 * answer word, coin count and saved countdown from bugtong.db. Update ticks the countdown, joins
 * the first letter of each slot's material name and compares the result with the answer. On the
 * first matching frame, points and the solved status are stored, chkBgtNum calls sunod and then
 * rand to register the next riddle, and anim1 to anim6 run a half-second coin chain. A filled
 * wrong board sends its clickable letters back to their tiles.
 */
using UnityEngine;
using System.Collections;

public class bgt2_6 : MonoBehaviour
{
    /// <summary>
    /// Seconds left for this riddle. Start overwrites the 300 with the saved value from the score
    /// row.
    /// </summary>
    public static float myTimer = 300;
    public TextMesh txtBugtong1, txtCoins, txtSeconds, txtSec;
    public Material empty_box;
    public static string profile_id;
    /// <summary>
    /// Nine slots in reading order. A slot's material name begins with its letter, or with
    /// "empty_box" while it is unfilled.
    /// </summary>
    public GameObject[] ltr = new GameObject[9];
    private string bugtong1, word1, ans;
    public GameObject[] coins = new GameObject[5];
    /// <summary>
    /// Turned off on a correct answer, so the countdown stops at the value just stored.
    /// </summary>
    private bool timer_start = true;
    public static int num_coin, bugtong_id, bugtong_nxt;
    public static int level;
    public GameObject correct_bg;
    public ParticleSystem[] conf = new ParticleSystem[3];
    /// <summary>
    /// Ten tappable tiles. Renderer and collider off means the tile's letter is placed in a slot.
    /// </summary>
    public GameObject[] ltr_choices = new GameObject[10];
    public AudioClip narrator, wrong, correct;
    /// <summary>
    /// Makes the database writes, the next-riddle selection and the coin chain happen once, even
    /// though the correct branch repeats every frame.
    /// </summary>
    private bool anim_start = true;
    /// <summary>
    /// While false, the correct clip cannot replay and the wrong-board reset is skipped.
    /// </summary>
    public static bool audio_wrong = true;

    void Start()
    {
        Screen.SetResolution(480, 800, true);

        txtCoins.renderer.material.color = Color.black;
        txtSeconds.renderer.material.color = Color.black;
        txtSec.renderer.material.color = Color.black;

        level = 2;
        bugtong_id = 6;
        if (profile_check.narr_audio == true)
        {
            AudioSource.PlayClipAtPoint(narrator, Camera.main.transform.position);
        }

        // COLLECTING DATA FOR BUGTONG
        dbAccess DB = GetComponent<dbAccess>();
        DB.OpenDB("bugtong.db");

        // Columns are taken by index: [1] is the riddle text, with LINE marking line breaks, and
        // [2] is the answer word.
        ArrayList rowList = DB.SingleSelectWhere("level" + level + "_bugtong", "*", "bugtong" + level + "_id", "=", bugtong_id.ToString());
        bugtong1 = rowList[1].ToString();
        txtBugtong1.text = bugtong1.Replace("LINE", "\n");
        word1 = rowList[2].ToString();

        // The row with status 'Active' gives the profile: [0] is its id and [3] is its coin count.
        rowList = DB.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Active'");
        num_coin = int.Parse(rowList[3].ToString());
        profile_id = rowList[0].ToString();

        // Column [3] of the score row for this riddle is the saved countdown, so an interrupted
        // riddle resumes where it stopped.
        rowList = DB.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_id, "bugtong" + level + "_id", "=", bugtong_id.ToString());
        myTimer = float.Parse(rowList[3].ToString());

        DB.CloseDB();
    }

    void Update()
    {
        txtCoins.text = num_coin.ToString();

        // Temporary "One shot audio" objects exist only while a PlayClipAtPoint clip plays. With
        // none present, the scene's AudioSource drops to half volume.
        if (!GameObject.Find("One shot audio"))
        {
            audio.volume = 0.5f;
        }

        if (timer_start == true)
        {
            if (myTimer > 0)
            {
                myTimer -= Time.deltaTime;
                // Rounded display: 12.5 shows as "12" and 12.6 as "13".
                txtSeconds.text = myTimer.ToString("F0");
            }
            if (myTimer <= 0)
            {
                // At zero, the timesup scene is requested, 300 is stored as this riddle's time,
                // and remaining points are set from the levelscore1 column.
                Application.LoadLevel("timesup");

                dbAccess DB = GetComponent<dbAccess>();
                DB.OpenDB("bugtong.db");
                DB.BasicQuery("update level" + level + "_score set score" + level + "_time = (300) where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                DB.BasicQuery("update player_profile set profile_remain_points = levelscore1 where profile_id = " + profile_id);
                DB.CloseDB();
            }
        }

        // Any empty slot adds the "e" from empty_box, so a partial board yields a nine-letter
        // string that usually fails the comparison.
        ans = ltr[0].renderer.material.name.Substring(0, 1) + ltr[1].renderer.material.name.Substring(0, 1) + ltr[2].renderer.material.name.Substring(0, 1) + ltr[3].renderer.material.name.Substring(0, 1) + ltr[4].renderer.material.name.Substring(0, 1) + ltr[5].renderer.material.name.Substring(0, 1) + ltr[6].renderer.material.name.Substring(0, 1) + ltr[7].renderer.material.name.Substring(0, 1) + ltr[8].renderer.material.name.Substring(0, 1);
        if (ans == word1)
        {
            // The Lerp factor is Time.time × 0.005. At Time.time 60 each frame moves the
            // background 30% of the remaining way toward the fixed point, and from 200 s onward it
            // jumps straight there.
            correct_bg.transform.position = Vector3.Lerp(correct_bg.transform.position, new Vector3(-4.8325E-07f, -6.589573E-07f, -0.5258341f), Time.time * 0.005f);
            timer_start = false;
            if (anim_start == true)
            {
                dbAccess DB = GetComponent<dbAccess>();
                DB.OpenDB("bugtong.db");
                // Credits 5 points to both total and remaining points, then saves the rounded
                // seconds left and sets the status to 'Deactive', which rand treats as solved.
                DB.BasicQuery("update player_profile set profile_total_points = (profile_total_points + 5), profile_remain_points = (profile_remain_points + 5) where profile_id = " + profile_id + "");
                DB.BasicQuery("update level" + level + "_score set score" + level + "_time = " + myTimer.ToString("F0") + ", score" + level + "_status = 'Deactive' where (profile_id = " + profile_id + ") and (bugtong" + level + "_id = " + bugtong_id + ")");
                DB.CloseDB();
                chkBgtNum();
                Invoke("anim1", 1.0f);
            }
            conf[0].enableEmission = true;
            conf[1].enableEmission = true;
            conf[2].enableEmission = true;
            // The correct clip plays once because audio_wrong is cleared right after it.
            if (audio_wrong == true)
            {
                audio.Stop();
                AudioSource.PlayClipAtPoint(correct, Camera.main.transform.position);
                audio_wrong = false;
            }
            anim_start = false;

        }
        else if (audio_wrong && (ltr[0].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[1].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[2].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[3].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[4].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[5].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[6].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[7].renderer.material.name.Substring(0, 9) != "empty_box" && ltr[8].renderer.material.name.Substring(0, 9) != "empty_box"))
        {
            // Runs when audio_wrong is set, all nine slot names begin with something other than
            // "empty_box" (each name needs at least nine characters), and the word does not match.
            AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
            // Every choice tile whose first letter appears in a slot that is still clickable is
            // shown and enabled again. Slots with their collider off keep their letters, and
            // repeated letters restore every matching tile.
            for (int new_ltr = 0; new_ltr <= ltr_choices.Length - 1; new_ltr++)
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
            // Clickable slots are then reset to empty_box, so the full-board check fails on the
            // next frame.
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
    /// Coin chain timing: anim1 at 1 s after solving, then steps at 1.5, 2, 2.5, 3 and 3.5 s. Each
    /// step destroys the previous coin and plays the next one's animation.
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
        // The in-memory count gains its 5 at the end of the chain, after the database was already
        // credited at solve time.
        num_coin += 5;
    }

    /// <summary>
    /// On pause, stores the rounded countdown and the coin figure currently shown in txtCoins.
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
    /// Chooses bugtong_nxt with rand, then inserts an 'Active' score row for it with the current
    /// seconds left if this user has none. Start loads the countdown of that riddle from this row.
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
        // The upper bound is exclusive, so ids are drawn from 1 to bgtLast − 1.
        bugtong_nxt = Random.Range(1, btnMaglaro_click.bgtLast);
        // Recurses until the id differs from the current riddle and has no 'Deactive' row for this
        // user. Each rejected draw costs one database open and close.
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
        // Counts the 'Deactive' rows this user has for the level. Reaching 50 requests
        // FindTheDiff, but sunod is still called afterwards.
        ArrayList rowList = DB.SingleSelectWhereTwo("level" + level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + level + "_status", "=", "'Deactive'");
        DB.CloseDB();

        if (rowList.Count >= 50)
        {
            Application.LoadLevel("FindTheDiff");
        }

        sunod();
    }
}
