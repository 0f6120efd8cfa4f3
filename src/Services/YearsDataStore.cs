/*
 * In-memory store of contest years keyed by the numeric year. It is filled from the "years"
 * endpoint when first listed while empty. Unlike the songs store, it awaits without
 * ConfigureAwait(false), so continuations resume on the caller's context.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NewEurovisionLyrics.Helpers;
using NewEurovisionLyrics.Models;
using NewEurovisionLyrics.Utils;

namespace NewEurovisionLyrics.Services
{
    internal class YearsDataStore : IDataStore<Year>
    {
        private readonly List<Year> years;

        public YearsDataStore()
        {
            years = new List<Year>();
        }

        public async Task<bool> AddItemAsync(Year item)
        {
            years.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            if (CheckValue.IsNumeric(id))
            {
                var year = years.Find(arg => arg.YearYear == long.Parse(id));
                years.Remove(year);

                return await Task.FromResult(true);
            }

            return await Task.FromResult(false);
        }

        /// <summary>
        /// Non-numeric ids give null without searching. A numeric id returns the first year equal
        /// to it, or null.
        /// </summary>
        public async Task<Year> GetItemAsync(string id)
        {
            if (CheckValue.IsNumeric(id))
            {
                return await Task.FromResult(years.Find(s =>
                    s.YearYear == long.Parse(id)));
            }

            return null;
        }

        /// <summary>
        /// forceRefresh is ignored. The list is never cleared here, so it refills only after
        /// deletes have emptied it.
        /// </summary>
        public async Task<IEnumerable<Year>> GetItemsAsync(bool forceRefresh = false)
        {
            if (years.Count == 0)
            {
                years.AddRange(await Fill());
            }

            return await Task.FromResult(years);
        }

        /// <summary>
        /// Matches on YearYear, removes the old entry and appends the new one at the end.
        /// </summary>
        public async Task<bool> UpdateItemAsync(Year item)
        {
            var originalYear = years.Find(arg => arg.YearYear == item.YearYear);
            years.Remove(originalYear);
            years.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<List<Year>> Fill()
        {
            List<Year> years = new List<Year>();
            RestService service = new RestService(API.ENDPOINT, API.KEY);

            // A null or empty response leaves the returned list empty.
            var json = await service.GetDataAsync("years");
            if (!string.IsNullOrEmpty(json))
            {
                years.AddRange(Models.Year.FromJson(json));
            }

            return await Task.FromResult(years);
        }
    }
}
