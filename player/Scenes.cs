// The console player's scene building (no scene files): for each scene, the objects its scripts
// use, each public field they read, and blank materials, textures and clips named as the scripts
// compare them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Scene builders look up classes by name, build one GameObject per name the scripts use, and then
/// fill the scripts' public fields. The order of calls within a builder matters: objects and arrays
/// must exist before Scene runs Fill.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Every class lookup by name (riddle scripts, level buttons) goes through this assembly, and a
    /// name with no class gives null.
    /// </summary>
    static readonly Assembly game = typeof(profile_check).Assembly;
    /// <summary>
    /// Per-field arrays set up by the riddle builder, keyed by public field name. Fill gives them
    /// to GameObject[] fields of that name, and Scene replaces the dictionary so the next scene
    /// starts with none.
    /// </summary>
    static Dictionary<string, GameObject[]> arrays = new Dictionary<string, GameObject[]>();

    /// <summary>
    /// Position given to every menu side panel.
    /// </summary>
    static readonly Vector3 offPanel = new Vector3(0f, -8.99638f, -0.43f);
    /// <summary>
    /// Position given to the result panels of the bonus games and to correct_bg in riddles.
    /// </summary>
    static readonly Vector3 offResult = new Vector3(0f, -11.88106f, -0.9149705f);

    /// <summary>
    /// Registers every scene name with its builder. A riddle scene is registered only when its main
    /// class exists, so lvl1_bugtong19 is registered because bgt19 is defined.
    /// </summary>
    public static void Register()
    {
        Engine.Register("main", Menu);
        Engine.Register("map", Map);
        Engine.Register("iskoran", () => Scene(Obj("iskoran", typeof(high_score))));
        Engine.Register("timesup", () => Scene(Obj("btnEnd", typeof(btnEnd_click))));
        Engine.Register("BatoPik", BatoPik);
        Engine.Register("FindTheDiff", () => Bonus(typeof(main_finddiff), typeof(box_click), typeof(find_bg_click)));
        Engine.Register("ClickTimes", () => Bonus(typeof(main_click), typeof(click_click), typeof(click_bg_click)));
        Engine.Register("ChooseOne", () => Bonus(typeof(main_chooseone), typeof(choose_click), typeof(choose_bg_click)));
        Engine.Register("Finish", () => Scene(Obj("main", typeof(Finish)), Obj("finish", typeof(finish_click))));
        for (int level = 1; level <= 5; level++)
            for (int n = 1; n <= 30; n++)
            {
                // The copies are needed because the lambda captures variables, not values. Without
                // them every riddle builder would see the loop's final level and number.
                int l = level, id = n;
                // Answer runs when the builder is called, not here, so the database is read only
                // when that scene is built.
                if (game.GetType(Riddle(l, id)) != null) Engine.Register("lvl" + l + "_bugtong" + id, () => Riddle(l, id, Answer(l, id)));
            }
    }

    /// <summary>Class of riddle N's main script: bgtN on level 1, bgtL_N otherwise.</summary>
    public static string Riddle(int level, int n)
    {
        // For example, (1, 19) gives "bgt19" and (3, 7) gives "bgt3_7".
        return level == 1 ? "bgt" + n : "bgt" + level + "_" + n;
    }

    /// <summary>
    /// An existing object of the same name is reused, so repeated calls stack scripts on one
    /// object, and null types are skipped. Any call that passes script types, even only nulls, also
    /// gives the object one dbAccess, which the scripts fetch with GetComponent.
    /// </summary>
    static GameObject Obj(string name, params Type[] scripts)
    {
        GameObject o = GameObject.Find(name) ?? new GameObject(name);
        foreach (Type t in scripts)
            if (t != null) o.AddComponent(t);
        if (scripts.Length > 0 && o.GetComponent<dbAccess>() == null) o.AddComponent<dbAccess>();
        return o;
    }

    /// <summary>Finishes a scene: a camera, then every public field of every script filled.</summary>
    static void Scene(params GameObject[] built)
    {
        // With no script types this object gets a Camera and no dbAccess.
        Obj("Main Camera").AddComponent<Camera>();
        // Filling covers the scripts of every object built so far in this scene.
        foreach (MonoBehaviour script in Engine.Scripts()) Fill(script);
        arrays = new Dictionary<string, GameObject[]>();
    }

    /// <summary>
    /// The order of the tests matters. A riddle array wins first. Other GameObject or
    /// ParticleSystem arrays are filled in place from their own length. Remaining types are set
    /// only while the field is still null, so a value assigned before Scene is kept.
    /// </summary>
    static void Fill(Component script)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            object v = f.GetValue(script);
            if (t == typeof(GameObject[]) && arrays.ContainsKey(f.Name)) f.SetValue(script, arrays[f.Name]);
            else if (t == typeof(GameObject[]) || t == typeof(ParticleSystem[]))
            {
                IList list = (IList)v;
                for (int i = 0; i < list.Count; i++)
                {
                    // Objects are named by field name plus a 1-based index: conf of length 3 gives
                    // conf1, conf2 and conf3, each with a ParticleSystem. The field lvls gives
                    // btnLvl1 and up instead.
                    GameObject o = Obj(f.Name == "lvls" ? "btnLvl" + (i + 1) : f.Name + (i + 1));
                    list[i] = t == typeof(GameObject[]) ? (object)o : o.GetComponent<ParticleSystem>() ?? o.AddComponent<ParticleSystem>();
                }
            }
            else if (v != null) continue;
            else if (t == typeof(GameObject)) f.SetValue(script, Obj(f.Name == "result" ? "result_bg" : f.Name));
            else if (t == typeof(TextMesh))
            {
                GameObject o = Obj(f.Name);
                f.SetValue(script, o.GetComponent<TextMesh>() ?? o.AddComponent<TextMesh>());
            }
            else if (t == typeof(Material)) f.SetValue(script, new Material { name = Named(f.Name) });
            else if (t == typeof(Texture)) f.SetValue(script, new Texture { name = f.Name });
            else if (t == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
            else if (t == typeof(GUIStyle)) f.SetValue(script, new GUIStyle());
        }
    }

    /// <summary>
    /// For example, emptybox becomes empty_box and bato1 becomes BatoPik1; any other name is kept.
    /// </summary>
    static string Named(string field)
    {
        if (field == "emptybox") return "empty_box";
        if (field.StartsWith("bato")) return "BatoPik" + field.Substring(4);
        return field;
    }

    static void Menu()
    {
        // Each button object is named by its class minus "_click", so btnGumawa_click sits on
        // btnGumawa and btnYes on btnYes.
        Obj("main", typeof(profile_check));
        foreach (string panel in new string[] { "new_profile_bg", "select_profile_bg", "exit_bg", "new_bg", "settings_bg" })
            Obj(panel).transform.position = offPanel;
        foreach (Type t in new Type[] { typeof(btnGumawa_click), typeof(btnGumawaNgBago_click), typeof(btnPiliin_click),
            typeof(btnBurahin_click), typeof(btnMaglaro_click), typeof(btnManlalaro_click), typeof(btnNew_click),
            typeof(btnSettings_click), typeof(btnNarrate_click), typeof(btnVolume), typeof(btnIskoran_click),
            typeof(btnLumikha_click), typeof(btnExit_click), typeof(btnYes), typeof(btnNo) })
            Obj(t.Name.Replace("_click", ""), t);
        Scene();
    }

    /// <summary>Level 1 is open; the others are hidden and locked until map_script opens them.</summary>
    static void Map()
    {
        Obj("map", typeof(map_script));
        for (int i = 1; i <= 5; i++)
        {
            // A level number with no btnLvl class gets a plain object, still with a dbAccess.
            GameObject lvl = Obj("btnLvl" + i, game.GetType("btnLvl" + i));
            // Only btnLvl1 is drawn and clickable.
            lvl.renderer.enabled = lvl.collider.enabled = i == 1;
        }
        Scene();
    }

    static void BatoPik()
    {
        // With a null tap Bonus does not call Scene, so this builder can link player into
        // batomaglaro first. Fill then leaves that field alone because it is no longer null.
        Bonus(typeof(main_batopik), null, typeof(bato_bg_click));
        GameObject player = Obj("batoplayer", typeof(batoplayer_click));
        Obj("batomaglaro", typeof(batomaglaro_click)).GetComponent<batomaglaro_click>().player = player;
        Scene();
        // This must come after Scene, because bato1 stays null until Fill creates the BatoPik1
        // material.
        player.renderer.material = player.GetComponent<batoplayer_click>().bato1;
    }

    /// <summary>A bonus game: its intro panel "bg", the result panel off-screen, and three boxes or a tap area.</summary>
    static void Bonus(Type main, Type tap, Type panel)
    {
        Obj("main", main);
        Obj("bg", panel).transform.position = new Vector3(0f, 0f, -0.9149705f);
        Obj("result_bg", panel).transform.position = offResult;
        // ClickTimes gets a single "click" object; the other bonus games get box1 to box3.
        if (tap == typeof(click_click)) Obj("click", tap);
        else if (tap != null)
            for (int i = 1; i <= 3; i++) Obj("box" + i, tap);
        if (tap != null) Scene();
    }

    static string Answer(int level, int n)
    {
        // Table and column names are built from the level number, while the id is bound as a
        // parameter. A missing row gives "", and that riddle gets no slots.
        using (SqliteConnection db = new SqliteConnection("Data Source=bugtong.db;Pooling=False"))
        using (SqliteCommand cmd = new SqliteCommand("select bugtong" + level + "_answer from level" + level + "_bugtong where bugtong" + level + "_id = $id", db))
        {
            db.Open();
            cmd.Parameters.AddWithValue("$id", n);
            return (cmd.ExecuteScalar() ?? "").ToString();
        }
    }

    /// <summary>
    /// A riddle scene: slots ltr1..ltrK (empty_box, with the retrieve script), a tile per answer
    /// letter named by it (a repeated one a, a1, a2) and filler tiles up to ltr_choices, each with
    /// the letter-click script, and the hint, skip and next buttons.
    /// </summary>
    static void Riddle(int level, int n, string answer)
    {
        string name = Riddle(level, n);
        Component main = Obj("bugtong", game.GetType(name)).GetComponent(name);
        FieldInfo choicesField = main.GetType().GetField("ltr_choices");
        // For example, bgt19 declares eight ltr_choices, so it gets eight tiles. A script without
        // that field gets only the answer's letters.
        int choices = choicesField == null ? answer.Length : ((GameObject[])choicesField.GetValue(main)).Length;
        Material empty = new Material { name = "empty_box" };
        GameObject[] slots = new GameObject[answer.Length];
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = Obj("ltr" + (i + 1), game.GetType(name + "_ltr_retrieve"));
            slots[i].renderer.material = empty;
            // Slots sit in one row at y -1, 0.7 apart from x -2.5.
            slots[i].transform.position = new Vector3(-2.5f + i * 0.7f, -1f, 0f);
        }
        List<GameObject> check = new List<GameObject>(), uncheck = new List<GameObject>(), tiles = new List<GameObject>();
        string letters = answer;
        // Unused letters from a onward are appended until the count is reached. For answer "sabon"
        // with 8 choices, c, d and e are added, giving "saboncde".
        for (char c = 'a'; c <= 'z' && letters.Length < Math.Max(choices, answer.Length); c++)
            if (answer.IndexOf(c) < 0) letters += c;
        for (int i = 0; i < letters.Length; i++)
        {
            // Counts earlier copies of the same letter. In "kaka" the second k gets 1 and is named
            // "k1", and the second a is named "a1".
            int before = letters.Substring(0, i).Split(letters[i]).Length - 1;
            GameObject tile = Obj(letters[i] + (before == 0 ? "" : before.ToString()), game.GetType(name + "_ltr_click"));
            // The l material is named "l1", as riddles that end in l expect: they read two letters
            // of the last slot and compare them with the answer and "1".
            tile.renderer.material = new Material { name = letters[i] == 'l' ? "l1" : letters[i].ToString() };
            (i < answer.Length ? check : uncheck).Add(tile);
            tiles.Add(tile);
        }
        // Sorting by name lays the grid out alphabetically, not in answer order. The grid has rows
        // of 8, so tile 8 starts the second row at y -3.7.
        tiles.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < tiles.Count; i++) tiles[i].transform.position = new Vector3(-2.5f + (i % 8) * 0.7f, -3f - (i / 8) * 0.7f, 0f);
        foreach (string button in new string[] { "hint_add", "hint_remove", "skip", "susunod" })
            Obj(button, game.GetType(name + "_" + button));
        Obj("correct_bg").transform.position = offResult;
        // These arrays replace the scripts' initialised ones, so their lengths follow the answer.
        arrays["ltr"] = slots;
        arrays["ltr_choices"] = tiles.ToArray();
        arrays["ltr_check"] = check.ToArray();
        arrays["ltr_uncheck"] = uncheck.ToArray();
        Scene();
    }
}
