/*
 * Contract for storing objects under string keys and reading them back.
 */
using System.Threading.Tasks;

namespace EnCore.SqLiteLocalCache;

public interface ISqLiteLocalCacheStore
{
    Task Put(string key, object obj);
    Task<object> Get(string key);
}
