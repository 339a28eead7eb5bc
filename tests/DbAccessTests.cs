// dbAccess on a fresh SQLite file in a temp folder: rows flattened in order, two and three
// conditions, the high-score order.
using System;
using System.Collections;
using System.IO;
using Xunit;

public class DbAccessTests : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory("bugtong").FullName;
    readonly dbAccess db = new dbAccess();

    public DbAccessTests()
    {
        // OpenDB gets the relative name test.db, so the working directory is moved into the temp
        // folder first.
        Directory.SetCurrentDirectory(folder);
        db.OpenDB("test.db");
        // Only profile_id has a declared type; SQLite stores the untyped numbers as integers,
        // which read back as long (10L, not 10).
        db.BasicQuery("create table player_profile (profile_id integer primary key, profile_name, profile_total_points, profile_remain_points, profile_status)");
        // Jose and Ana share 30 total points but differ in remaining points and status, which the
        // condition tests below use to tell them apart.
        db.BasicQuery("insert into player_profile (profile_name, profile_total_points, profile_remain_points, profile_status) values ('Maria', 10, 5, 'Deactive'), ('Jose', 30, 25, 'Active'), ('Ana', 30, 15, 'Deactive')");
    }

    public void Dispose()
    {
        db.CloseDB();
        // The folder is left before it is deleted, since a working directory cannot be removed on
        // some systems.
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Directory.Delete(folder, true);
    }

    [Fact]
    public void SelectsFlattenEveryFieldOfEveryRowInOrder()
    {
        // Rows 1 and 3 match; their five fields each come back in one flat list, row after row.
        Assert.Equal(new object[] { 1L, "Maria", 10L, 5L, "Deactive", 3L, "Ana", 30L, 15L, "Deactive" },
            db.SingleSelectWhere("player_profile", "*", "profile_status", "=", "'Deactive'").ToArray());
        Assert.Equal(new object[] { "Maria", "Jose", "Ana" }, db.SelectAny("player_profile", "profile_name").ToArray());
        Assert.Empty(db.SingleSelectWhere("player_profile", "*", "profile_name", "=", "'Luz'"));
    }

    [Fact]
    public void TwoAndThreeConditionsMustAllHold()
    {
        // Total points of 30 match both Jose and Ana; the status condition keeps only Ana.
        Assert.Equal(new object[] { "Ana" }, db.SingleSelectWhereTwo("player_profile", "profile_name", "profile_total_points", "=", "30", "profile_status", "=", "'Deactive'").ToArray());
        Assert.Equal(new object[] { "Jose" }, db.SingleSelectWhereThree("player_profile", "profile_name", "profile_total_points", "=", "30", "profile_remain_points", ">", "20", "profile_status", "=", "'Active'").ToArray());
        Assert.Empty(db.SingleSelectWhereThree("player_profile", "profile_name", "profile_total_points", "=", "30", "profile_remain_points", ">", "20", "profile_status", "=", "'Deactive'"));
    }

    [Fact]
    public void HighScoresComeHighestRemainingPointsFirst()
    {
        // The order follows remaining points 25, 15, 5; by total points Jose and Ana would tie at
        // 30.
        Assert.Equal(new object[] { "Jose", "Ana", "Maria" }, db.SelectAnyHishScore("player_profile", "profile_name").ToArray());
    }
}
