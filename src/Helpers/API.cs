namespace NewEurovisionLyrics.Helpers
{
    /// <summary>
    /// Base address and key given to each RestService the data stores create.
    /// </summary>
    public static class API
    {
        public const string ENDPOINT = "https://lyrics.example/api/v2/";
        public const string KEY = "INSERT_API_KEY_HERE";
    }
}
