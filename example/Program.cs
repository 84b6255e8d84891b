/*
 * Command-line demo that reads, and optionally writes, one key in the library's local cache store.
 * It registers a path manager pointing at a temp folder, then lets the module register the store
 * with a Newtonsoft serializer, and resolves the store once both are in place.
 */
#:project ../src/EnCore.SqLiteLocalCache.csproj
#:package Newtonsoft.Json@13.0.3
#:property Nullable=disable
using EnCore;
using EnCore.SqLite.Core;
using EnCore.SqLiteLocalCache;
using Newtonsoft.Json;

// Usage: dotnet run example/Program.cs -- KEY [VALUE]
var batch = new CompositionBatch();
batch.Register<ISQLitePathManager>(() => new TempPathManager());
new SqLiteLocalCacheStoreModule(new NewtonsoftSerializer()).RegisterServices(batch);
var store = Service<ISqLiteLocalCacheStore>.GetInstance();
if (args.Length > 1)
{
    await store.Put(args[0], args[1]);
}
// A null result from Get falls through to the not-cached message.
Console.WriteLine(await store.Get(args[0]) ?? $"{args[0]} is not cached");

class TempPathManager : ISQLitePathManager
{
    /// <summary>
    /// This is a fixed folder name rather than a per-run one, so every run points at the same
    /// location.
    /// </summary>
    public string CacheDirectoryPath => Path.Combine(Path.GetTempPath(), "encore-local-cache-example");
}

class NewtonsoftSerializer : IStringSerializer
{
    public string Serialize(object obj) => JsonConvert.SerializeObject(obj);
    public T Deserialize<T>(string value) => JsonConvert.DeserializeObject<T>(value);
    public object Deserialize(string value, Type type) => JsonConvert.DeserializeObject(value, type);
}
