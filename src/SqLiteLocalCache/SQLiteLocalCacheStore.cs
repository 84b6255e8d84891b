/*
 * Stores objects in a SQLite cache database under string keys. Each is saved as serialized content
 * plus its serialized runtime type, so Get can rebuild the same type. Put overwrites any row with
 * the same key. Both schema hooks of the base SQLiteStore just create the table.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EnCore.SqLite.Core;
using SQLite;
using EnCore;
using EnCore.Trimming;

namespace EnCore.SqLiteLocalCache;

public class SQLiteLocalCacheStore : SQLiteStore, ISqLiteLocalCacheStore
{
    IStringSerializer _serializer;
    /// <summary>
    /// The database is named local_data_cache and lives in the cache directory given by the
    /// registered ISQLitePathManager, read at construction.
    /// </summary>
    public SQLiteLocalCacheStore(IStringSerializer serializer) : base("local_data_cache", Service<ISQLitePathManager>.GetInstance().CacheDirectoryPath)
    {
        _serializer = serializer;
    }

    protected override void UpgradeFromVersion(int version, SQLiteConnection connection)
    {
        CreateTables(connection);
    }

    protected override void CreateTables(SQLiteConnection connection)
    {
        connection.CreateTable<ObjectCacheDTO>();
    }


    protected override int Version => 1;

    public Task Put(string key, object obj)
    {
        return AsyncConnection.InsertOrReplaceAsync(new ObjectCacheDTO
        {
            Key = key,
            SerializedContent = _serializer.Serialize(obj),
            ObjectType = _serializer.Serialize(obj.GetType())
        }, typeof(ObjectCacheDTO));
    }

    public async Task<object> Get(string key)
    {
        // Any failure, in the query or in deserializing, returns null, so null means either
        // missing or unreadable.
        try
        {
            var result = await AsyncConnection.Table<ObjectCacheDTO>().Where(x => x.Key == key).FirstOrDefaultAsync();
            if (result is not null)
            {
                var type = _serializer.Deserialize<Type>(result.ObjectType);
                return _serializer.Deserialize(result.SerializedContent, type);
            }
            else
            {
                return null;
            }
        }
        catch
        {
            return null;
        }
    }
}
