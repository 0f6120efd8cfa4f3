/*
 * In-memory store of songs. It fills itself from the REST endpoint "lyrics/" when its list is
 * requested while empty. Lookups, updates and deletes then work on that cached list without
 * calling the server again.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using NewEurovisionLyrics.Helpers;
using NewEurovisionLyrics.Models;
using NewEurovisionLyrics.Utils;

namespace NewEurovisionLyrics.Services
{
    internal class SongsDataStore: IDataStore<Song>
    {
        private readonly List<Song> songs;

        public SongsDataStore()
        {
            songs = new List<Song>();
        }

        public async Task<bool> AddItemAsync(Song item)
        {
            songs.Add(item);

            return await Task.FromResult(true).ConfigureAwait(false);
        }

        /// <summary>
        /// Removes only the first song whose Year equals id. It reports true whenever id passes
        /// CheckValue.IsNumeric, even if no song matched.
        /// </summary>
        public async Task<bool> DeleteItemAsync(string id)
        {
            if (CheckValue.IsNumeric(id))
            {
                Song song = songs.Find(arg => arg.Year == long.Parse(id));

                songs.Remove(song);

                return await Task.FromResult(true).ConfigureAwait(false);
            }

            return await Task.FromResult(false).ConfigureAwait(false);
        }

        /// <summary>
        /// Matches on Country, not Year, and returns the first match or null.
        /// </summary>
        public async Task<Song> GetItemAsync(string id)
        {
            return await Task.FromResult(songs.Find(s => s.Country == id)).ConfigureAwait(false);
        }

        /// <summary>
        /// Refills whenever the list is empty, so a server that keeps returning nothing is queried
        /// on every call. The returned value is the cached list itself.
        /// </summary>
        public async Task<IEnumerable<Song>> GetItemsAsync(bool forceRefresh = false)
        {
            if (forceRefresh)
            {
                songs.Clear();
            }

            if (songs.Count == 0)
            {
                songs.AddRange(await Fill().ConfigureAwait(false));
            }

            return await Task.FromResult(songs).ConfigureAwait(false);
        }

        public async Task<bool> UpdateItemAsync(Song item)
        {
            // Replaces by Country and appends the new item at the end.
            var originalSong = songs.Find(arg => arg.Country == item.Country);
            songs.Remove(originalSong);
            songs.Add(item);

            return await Task.FromResult(true).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds a fresh RestService on each call. A null or empty response yields an empty list.
        /// </summary>
        public async Task<List<Song>> Fill()
        {
            List<Song> songs = new List<Song>();
            RestService service = new RestService(API.ENDPOINT,API.KEY);

            var json = await service.GetDataAsync("lyrics/").ConfigureAwait(false);
            if (!string.IsNullOrEmpty(json))
            {
                songs.AddRange(Models.Song.FromJson(json));
            }

            return await Task.FromResult(songs).ConfigureAwait(false);
        }
    }
}
