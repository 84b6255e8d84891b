/*
 * xUnit tests for the local cache store in which the test class itself serves as path manager and
 * serializer. Resolve wires a fresh composition batch around this instance and resolves a store.
 * The tests check replacement by key, reading through a second resolved store, and a null result
 * for a row whose stored type cannot be resolved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using EnCore.SqLite.Core;
using Newtonsoft.Json;
using SQLite;
using Xunit;

namespace EnCore.SqLiteLocalCache.Tests;

/// <summary>
/// Each test plays the app: a fresh cache folder and its own Newtonsoft serializer.
/// </summary>
public class SqLiteLocalCacheStoreTests : ISQLitePathManager, IStringSerializer
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own empty folder under temp.
    /// </summary>
    public string CacheDirectoryPath { get; } = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public string Serialize(object obj) => JsonConvert.SerializeObject(obj);
    public T Deserialize<T>(string value) => JsonConvert.DeserializeObject<T>(value);
    public object Deserialize(string value, Type type) => JsonConvert.DeserializeObject(value, type);

    ISqLiteLocalCacheStore Resolve()
    {
        var batch = new CompositionBatch();
        batch.Register<ISQLitePathManager>(() => this);
        new SqLiteLocalCacheStoreModule(this).RegisterServices(batch);
        return Service<ISqLiteLocalCacheStore>.GetInstance();
    }

    [Fact]
    public async Task PutReplacesByKeyAndGetReadsBackThroughALaterStore()
    {
        var store = Resolve();
        await store.Put("a", 1);
        await store.Put("b", new List<int> { 2, 3 });
        // This replaces the int under "a" with a string, so the read-back checks both the value
        // and the recorded type.
        await store.Put("a", "second");

        // This goes through the factory again, so these reads see what the first store wrote to
        // the file.
        var later = Resolve();
        Assert.Equal("second", await later.Get("a"));
        Assert.Equal(new List<int> { 2, 3 }, await later.Get("b"));
        Assert.Null(await later.Get("unknown"));
    }

    [Fact]
    public async Task GetGivesNullWhenTheStoredTypeNoLongerResolves()
    {
        var store = Resolve();
        // This writes straight into the store's database file, bypassing Put.
        using (var connection = new SQLiteConnection(Path.Combine(CacheDirectoryPath, "local_data_cache.db")))
        {
            // The type name, in quotes, names an assembly the test never loads.
            connection.Insert(new ObjectCacheDTO { Key = "gone", SerializedContent = "{}", ObjectType = "\"Gone.Type, Gone\"" });
        }
        Assert.Null(await store.Get("gone"));
    }
}
