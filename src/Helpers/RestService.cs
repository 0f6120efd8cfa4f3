using System.Net.Http;
using System.Threading.Tasks;

namespace NewEurovisionLyrics.Helpers
{
    /// <summary>
    /// GETs a path below the service's endpoint, sending the key in an X-API-KEY header.
    /// </summary>
    public class RestService
    {
        static readonly HttpClient client = new HttpClient();

        private readonly string endpoint;
        private readonly string key;

        public RestService(string endpoint, string key)
        {
            this.endpoint = endpoint;
            this.key = key;
        }

        /// <summary>
        /// The body of a successful answer, or null for any other answer.
        /// </summary>
        public async Task<string> GetDataAsync(string path)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, endpoint + path);
            request.Headers.Add("X-API-KEY", key);

            using (var response = await client.SendAsync(request).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }
    }
}
