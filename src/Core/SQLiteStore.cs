/*
 * Base for stores that keep one SQLite file per name in a folder, with schema versioning. The
 * constructor briefly opens a synchronous connection and reads the StoreVersion row keyed by the
 * name. It creates or upgrades the tables, records the current version, and only then opens the
 * async connection that subclasses use.
 */
using System.IO;
using SQLite;

namespace EnCore.SqLite.Core;

public interface ISQLitePathManager
{
    string CacheDirectoryPath { get; }
}

public abstract class SQLiteStore
{
    protected SQLiteAsyncConnection AsyncConnection { get; }

    protected SQLiteStore(string name, string directoryPath)
    {
        Directory.CreateDirectory(directoryPath);
        var path = Path.Combine(directoryPath, name + ".db");
        using (var connection = new SQLiteConnection(path))
        {
            connection.CreateTable<StoreVersion>();
            var recorded = connection.Find<StoreVersion>(name);
            if (recorded is null)
            {
                CreateTables(connection);
            }
            else if (recorded.Version < Version)
            {
                UpgradeFromVersion(recorded.Version, connection);
            }
            connection.InsertOrReplace(new StoreVersion { Name = name, Version = Version });
        }
        AsyncConnection = new SQLiteAsyncConnection(path);
    }

    protected abstract int Version { get; }
    protected abstract void CreateTables(SQLiteConnection connection);
    protected abstract void UpgradeFromVersion(int version, SQLiteConnection connection);
}

class StoreVersion
{
    [PrimaryKey]
    public string Name { get; set; }
    public int Version { get; set; }
}
