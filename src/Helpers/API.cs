namespace NewEurovisionLyrics.Helpers
{
    /// <summary>
    /// Base address and key given to each RestService the data stores create; the environment
    /// variable LYRICS_API_ENDPOINT, when set, takes the place of the address written here.
    /// </summary>
    public static class API
    {
        public static string ENDPOINT => System.Environment.GetEnvironmentVariable("LYRICS_API_ENDPOINT") ?? "https://lyrics.example/api/v2/";
        public const string KEY = "INSERT_API_KEY_HERE";
    }
}
