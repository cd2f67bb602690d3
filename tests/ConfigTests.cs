/*
 * Tests the config and model layers in process rather than through a client: Cfg.Init over the
 * shipped database, DataShip.Init's checks on ship level rows, and DataCenter's registry of
 * models. The Collection attribute places these tests in the "engine" collection, and xUnit runs
 * the tests of one collection one after another. That matters because the tests set static
 * Application paths and use a static registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The game part's config data (Cfg over DataBase and the shipped p16.db) and its model registry.
[Collection("engine")]
public class ConfigTests
{
    /// <summary>
    /// The path climbs from the test output folder to start/bin and reuses the same configuration
    /// folder name. For a base directory of .../bin/Debug/net10.0/, Parent.Name is "Debug", giving
    /// start/bin/Debug/net10.0/StreamingAssets.
    /// </summary>
    static readonly string StreamingAssets = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory,
        "../../../../start/bin", new DirectoryInfo(AppContext.BaseDirectory).Parent.Name, "net10.0/StreamingAssets"));

    [Fact]
    public void CfgInitLoadsEveryTableOfTheShippedDatabase()
    {
        Application.streamingAssetsPath = StreamingAssets;
        // A fresh temporary folder on every run ensures that the p16.db asserted below was copied
        // by this Init call and not left behind by an earlier run.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "p16-cfg-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
        var reports = new List<string>();
        // Any log message containing "[Bugly]" counts as a report, and the test expects none. The
        // handler is removed in finally, so a throwing Init cannot leave it attached for later
        // tests.
        Application.LogCallback log = (text, trace, type) => { if (text.Contains("[Bugly]")) reports.Add(text); };
        Application.logMessageReceived += log;
        try
        {
            Cfg.Init();
        }
        finally
        {
            Application.logMessageReceived -= log;
        }
        Assert.Empty(reports);
        Assert.True(Cfg.HasInited);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "p16.db")));
        // Tables from the first, middle and last reads of Cfg.DoInit.
        Assert.Equal(2, Cfg.Building.GetMaxBuildingLv(1));
        Assert.NotEmpty(Cfg.Ship.PlayerData);
        Assert.Equal(1, Cfg.Item.GetItemData(1).itemid);
        // An unknown item id throws rather than returning a default value.
        Assert.Throws<KeyNotFoundException>(() => Cfg.Item.GetItemData(999999));
    }

    [Fact]
    public void ShipLevelRowsAbortTheLoadWhenEmptyOrOfAnUnknownType()
    {
        var ships = new Dictionary<int, cfg_battle_ship>();
        // Both failures are expected even though every other table argument is null: an empty
        // level list throws InvalidOperationException, and a row of type 6 throws
        // KeyNotFoundException.
        Assert.Throws<InvalidOperationException>(() => new DataShip().Init(ships, new List<cfg_lv_ship>(), null, null, null, null, null, null));
        var unknownType = new List<cfg_lv_ship> { new cfg_lv_ship { lv = 1, type = 6, exp = 10 } };
        Assert.Throws<KeyNotFoundException>(() => new DataShip().Init(ships, unknownType, null, null, null, null, null, null));
    }

    /// <summary>
    /// Created counts OnCreate calls, which lets the test see that the constructor itself triggers
    /// creation.
    /// </summary>
    class TestModel : DataModel { public int Created; public override void OnCreate() { Created++; } }

    [Fact]
    public void ModelsRegisterOnceByNameAndAreFoundAgain()
    {
        var model = new TestModel();
        Assert.Equal(1, model.Created);
        Assert.Same(model, DataCenter.GetOrCreate<TestModel>());
        // Assert.Throws checks the exact type, so constructing a second model of the same type
        // must throw Exception itself and not a subclass.
        Assert.Throws<Exception>(() => new TestModel());
        DataCenter.DestroyModel(model);
        // Once the model is destroyed, GetOrCreate has to build a new instance instead of
        // returning the old one.
        Assert.NotSame(model, DataCenter.GetOrCreate<TestModel>());
    }
}
