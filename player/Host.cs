// The console player's host part: installs the database on first start, loads scene "main" and
// turns typed commands into the engine's clicks, keys, text, buttons and frames.
using System;
using System.Globalization;
using System.IO;
using Mono.Data.SqliteClient;
using UnityEngine;

public static class Host
{
    public const string Usage = "commands: click NAME | type TEXT | button LABEL | key escape | wait SECONDS | pause | show | quit";

    public static void Start(TextWriter output)
    {
        Engine.Output = output;
        if (!File.Exists("bugtong.db"))
        {
            // As installing the game would: a fresh database from the shipped schema and riddles.
            SqliteConnection db = new SqliteConnection("URI=file:bugtong.db");
            db.Open();
            SqliteCommand cmd = db.CreateCommand();
            cmd.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "bugtong.sql"));
            cmd.ExecuteReader().Close();
            cmd.Dispose();
            db.Close();
        }
        Scenes.Register();
        Engine.Load("main");
        Engine.Run(1f);
    }

    public static void Command(string line)
    {
        line = line.Trim();
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
        float seconds;
        switch (verb)
        {
            case "": break;
            case "click": Engine.Click(arg); break;
            case "type": Engine.Type(arg); break;
            case "button": Engine.Button(arg); break;
            case "key":
                if (arg == "escape") Engine.PressEscape();
                else Engine.Print("unknown key: " + arg);
                break;
            case "wait":
                if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Engine.Run(seconds);
                else Engine.Print(Usage);
                break;
            case "pause": Engine.Pause(); break;
            case "show": Engine.Output.Write(Engine.Show()); break;
            case "quit": Engine.Quit(); break;
            default: Engine.Print(Usage); break;
        }
    }
}
