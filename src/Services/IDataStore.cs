/*
 * Generic async store contract: add, update, delete and look up items by string id, list them, and
 * Fill them from their source.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NewEurovisionLyrics.Services
{
    public interface IDataStore<T>
    {
        Task<bool> AddItemAsync(T item);
        Task<bool> UpdateItemAsync(T item);
        Task<bool> DeleteItemAsync(string id);
        Task<T> GetItemAsync(string id);
        Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false);
        Task<List<T>> Fill();
    }
}
