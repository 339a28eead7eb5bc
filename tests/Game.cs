// Test helper: starts the console player, as a user would in an empty folder, in a fresh copy of
// the game's assemblies (its own load context, so every script's statics start as at a program
// start), and reads the database it writes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    static readonly string[] own = { "player", "Bugtong", "UnityEngine", "Mono.Data.SqliteClient" };
    readonly AssemblyLoadContext context = new Fresh();
    readonly MethodInfo command;
    readonly PropertyInfo quit;
    readonly StringWriter output = new StringWriter();
    public readonly string Folder;

    class Fresh : AssemblyLoadContext
    {
        public Fresh() : base(true) { }

        protected override Assembly Load(AssemblyName name)
        {
            return Array.IndexOf(own, name.Name) < 0 ? null : LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
        }
    }

    /// <summary>A new player; in the folder of an earlier one when given (a restart).</summary>
    public Game(string folder = null)
    {
        Folder = folder ?? Directory.CreateTempSubdirectory("bugtong").FullName;
        Directory.SetCurrentDirectory(Folder);
        Type host = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "player.dll")).GetType("Host");
        command = host.GetMethod("Command");
        quit = context.LoadFromAssemblyName(new AssemblyName("UnityEngine")).GetType("UnityEngine.Engine").GetProperty("HasQuit");
        host.GetMethod("Start").Invoke(null, new object[] { output });
    }

    /// <summary>Types the commands; returns what the game printed meanwhile.</summary>
    public string Do(params string[] lines)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string line in lines) command.Invoke(null, new object[] { line });
        return output.ToString().Substring(from);
    }

    public bool HasQuit { get { return (bool)quit.GetValue(null); } }

    /// <summary>The object's line in "show".</summary>
    public string Shown(string name)
    {
        foreach (string line in Do("show").Split('\n'))
            if (line.StartsWith(name + " (")) return line;
        return null;
    }

    /// <summary>Makes a profile as a user does: the first-start panel, or the new-profile one.</summary>
    public Game Profile(string name)
    {
        if (Rows("select * from player_profile").Count == 0) Do("type " + name, "click btnGumawa", "wait 1");
        else Do("click btnNew", "type " + name, "click btnGumawaNgBago", "wait 1");
        return this;
    }

    /// <summary>The rows of a query; values go in as $0, $1 ...</summary>
    public List<object[]> Rows(string sql, params object[] values)
    {
        List<object[]> rows = new List<object[]>();
        using (SqliteConnection db = Open())
        using (SqliteCommand cmd = Command(sql, db, values))
        using (SqliteDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
        return rows;
    }

    public object Value(string sql, params object[] values)
    {
        List<object[]> rows = Rows(sql, values);
        return rows.Count == 0 ? null : rows[0][0];
    }

    public void Sql(string sql, params object[] values)
    {
        using (SqliteConnection db = Open())
        using (SqliteCommand cmd = Command(sql, db, values))
            cmd.ExecuteNonQuery();
    }

    static SqliteCommand Command(string sql, SqliteConnection db, object[] values)
    {
        SqliteCommand cmd = new SqliteCommand(sql, db);
        for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("$" + i, values[i]);
        return cmd;
    }

    SqliteConnection Open()
    {
        SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(Folder, "bugtong.db") + ";Pooling=False");
        db.Open();
        return db;
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(Path.GetTempPath());
        context.Unload();
        if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
    }
}
