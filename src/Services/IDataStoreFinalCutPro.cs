/*
 * Generic async CRUD contract where writes report success as bool, lookups use string ids, and
 * listing may force a refresh.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FinalCutPro.Services
{
    public interface IDataStoreFinalCutPro<T>
    {
        Task<bool> AddItemAsync(T item);
        Task<bool> UpdateItemAsync(T item);
        Task<bool> DeleteItemAsync(string id);
        Task<T> GetItemAsync(string id);
        Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false);
    }
}
