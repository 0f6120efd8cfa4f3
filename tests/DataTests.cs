using NewEurovisionLyrics.Helpers;
using NewEurovisionLyrics.Models;
using NewEurovisionLyrics.Services;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;
using static NewEurovisionLyrics.Tests.Harness;

namespace NewEurovisionLyrics.Tests;

/// <summary>
/// Job 8: the service's JSON through the stores the app registers, and the rules they rest on.
/// </summary>
public class DataTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so StartApp runs before every one.
    /// </summary>
    public DataTests()
    {
        StartApp();
    }

    static IDataStore<Song> Songs => DependencyService.Get<IDataStore<Song>>();
    static IDataStore<Year> Years => DependencyService.Get<IDataStore<Year>>();

    [Fact]
    public async Task TheServiceJsonBecomesYearsAndSongs()
    {
        var year = (await Years.Fill()).Single(y => y.YearYear == 2019);
        Assert.Equal("Tel Aviv", year.City);
        Assert.Equal(new DateTimeOffset(2019, 5, 18, 0, 0, 0, TimeSpan.Zero), year.Finaldate);

        var songs = await Songs.Fill();
        var spain = songs.Single(song => song.Country == "es");
        Assert.Equal(2019, spain.Year);
        Assert.Equal(0, spain.Istranslation);
        Assert.Equal(1, spain.Ismain);
        Assert.Equal("Rock & Roll", spain.SongName);
        Assert.Equal("es.png", spain.Flag);
        Assert.Equal("", songs.Single(song => song.Country == "nl").VideoUrl);
    }

    [Fact]
    public void ParseStringConverterRejectsTextThatIsNoNumberAndPassesNull()
    {
        // Non-numeric text in a number field must throw, while a null string field stays null.
        Assert.ThrowsAny<Exception>(() => JsonConvert.DeserializeObject<Song>("{\"ismain\": \"yes\"}"));
        Assert.Null(JsonConvert.DeserializeObject<Song>("{\"artist\": null}")!.Artist);
    }

    [Fact]
    public async Task TheSongStoreFetchesOnlyWhenEmptyOrForced()
    {
        // A forced load first, so the store holds items and the request count taken below is a
        // baseline.
        await Songs.GetItemsAsync(true);
        var requests = LyricsRequests;

        // Not forced and already filled, so no request may be made.
        await Songs.GetItemsAsync();
        Assert.Equal(requests, LyricsRequests);

        var songs = await Songs.GetItemsAsync(true);
        Assert.Equal(requests + 1, LyricsRequests);
        Assert.Equal(5, songs.Count());
    }

    [Fact]
    public async Task AnAnswerWithoutTheRightKeyGivesNullAndEmptyLists()
    {
        Assert.NotNull(await new RestService(Endpoint, API.KEY).GetDataAsync("years"));
        // A wrong key gives null rather than throwing.
        Assert.Null(await new RestService(Endpoint, "wrong").GetDataAsync("years"));

        // From here the endpoint expects a key other than API.KEY, and both stores must come back
        // empty.
        Environment.SetEnvironmentVariable("LYRICS_API_ENDPOINT", StartService("another key"));
        Assert.Empty(await Songs.Fill());
        Assert.Empty(await Years.Fill());
    }
}
