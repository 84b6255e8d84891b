/*
 * Row of the objects_cache table: one serialized object and its serialized type per key.
 */
using SQLite;

namespace EnCore.SqLiteLocalCache;

[Table("objects_cache")]
public class ObjectCacheDTO
{
    [PrimaryKey]
    public string Key { get; set; }
    public string SerializedContent { get; set; }
    public string ObjectType { get; set; }
}
