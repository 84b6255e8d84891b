/*
 * Registers ISqLiteLocalCacheStore through a factory that builds the SQLite cache store with the
 * serializer this module was given.
 */
namespace EnCore.SqLiteLocalCache;

public class SqLiteLocalCacheStoreModule : Module
{
    readonly IStringSerializer _serializer;
    public SqLiteLocalCacheStoreModule(IStringSerializer serializer)
    {
        _serializer = serializer;
    }

    public override void RegisterServices(ICompositionBatch batch)
    {
        batch.Register<ISqLiteLocalCacheStore>(() => new SQLiteLocalCacheStore(_serializer));
    }
}
