using System.ComponentModel;
using ConsoleHost;
using NewEurovisionLyrics.Helpers;
using NewEurovisionLyrics.Views;
using Xamarin.Forms;
using Xunit;
using static NewEurovisionLyrics.Tests.Harness;

namespace NewEurovisionLyrics.Tests;

/// <summary>
/// One test a job of DESIGN.md, through new App() and its pages as the app joins them.
/// </summary>
public class JobTests
{
    [Fact]
    public void StartShowsTheLogoAndTheMenuListsTheYears()
    {
        var app = StartApp();

        var start = Show(app);
        Assert.IsType<ItemsPage>(start.Page);
        Assert.Contains("image: logoaz.png", start.ToString());

        Root(app).IsPresented = true;
        // Rows appear asynchronously after the menu opens, so wait instead of asserting at once.
        WaitFor(() => Rows(Show(app)).Count == 3);
        Assert.Equal("1. 2018 | Portugal | Lisbon", Rows(Show(app))[0]);
    }

    [Fact]
    public void TappingAYearShowsItsSongsOrTheLogoAndKeepsItsPage()
    {
        var app = StartApp();

        var year = OpenYear(app, 2);
        Assert.False(Root(app).IsPresented);
        Assert.Equal("2019 Israel", year.Page.Title);
        WaitFor(() => Rows(Show(app)).Count == 3);
        Assert.Equal("1. es.png | Spain | # | es | Rock & Roll | Grupo de Muestra", Rows(Show(app))[0]);
        // Kept to check that reopening 2019 reuses this detail page rather than building a new
        // one.
        var kept = Root(app).Detail;

        var empty = OpenYear(app, 3);
        Assert.Equal("2020 Netherlands", empty.Page.Title);
        // A year without songs shows the logo and no rows.
        WaitFor(() => Show(app).ToString().Contains("image: logoaz.png"));
        Assert.Empty(Rows(Show(app)));

        OpenYear(app, 2);
        Assert.Same(kept, Root(app).Detail);
    }

    [Fact]
    public void AYearsSongsChangeOnTheMainThread()
    {
        var loop = new MainLoop();
        // The loop gets its own thread, so IsCurrentThread can tell loop work from other threads.
        new Thread(() => loop.Run(TimeSpan.FromSeconds(1), () => { })) { IsBackground = true }.Start();
        App? app = null;
        var changedOffLoop = false;
        loop.Post(() => Root(app = StartApp(loop)).IsPresented = true);
        WaitFor(() => app != null && Rows(Show(app)).Count == 3);

        // The tap and the subscription share one posted step; any PropertyChanged raised off the
        // loop thread sets changedOffLoop.
        loop.Post(() =>
        {
            Show(app!).Lists[0].NotifyRowTapped(1);
            ((INotifyPropertyChanged)Show(app!).Page.BindingContext).PropertyChanged += (sender, e) => changedOffLoop |= !loop.IsCurrentThread;
        });

        WaitFor(() => Show(app!).Page.Title == "2019 Israel" && Rows(Show(app!)).Count == 3);
        loop.Stop();
        Assert.False(changedOffLoop);
    }

    [Fact]
    public void RefreshLoadsTheSongsAgain()
    {
        var app = StartApp();
        var list = OpenYear(app, 1).Lists[0];
        WaitFor(() => Rows(Show(app)).Count == 2);
        var requests = LyricsRequests;

        list.SendRefreshing();

        // Also waits for IsRefreshing to drop, so rows are counted after the reload has ended.
        WaitFor(() => LyricsRequests == requests + 1 && !list.IsRefreshing);
        Assert.Equal(2, Rows(Show(app)).Count);
    }

    [Fact]
    public void SearchKeepsMatchingSongsUntilItIsHidden()
    {
        var app = StartApp();
        OpenYear(app, 2);
        WaitFor(() => Rows(Show(app)).Count == 3);
        // The same item shows the search bar and, activated again, hides it and restores all rows.
        var search = Show(app).Page.ToolbarItems.Single(item => item.Text == "Buscar");

        ((IMenuItemController)search).Activate();
        var bar = Show(app).SearchBars.Single();
        bar.Text = "sample";
        bar.OnSearchButtonPressed();
        Assert.Equal(new[] { "1. nl.png | Netherlands | # | nl | Sample Arcade | Example Duo", "2. se.png | Sweden | # | se | Too Late For Samples | Example Band" }, Rows(Show(app)));

        ((IMenuItemController)search).Activate();
        Assert.Empty(Show(app).SearchBars);
        Assert.Equal(3, Rows(Show(app)).Count);
    }

    [Fact]
    public void TappingASongOpensItsLyricsAndBackReturns()
    {
        var app = StartApp();

        var song = OpenSong(app, 1);
        Assert.IsType<SongPage>(song);
        Assert.Equal("Spain #es", song.Title);
        Assert.Equal("Letra de ejemplo, línea uno\nRock & Roll, línea dos", song.FindByName<Label>("lblLyrics").Text);

        song.Navigation.PopAsync();
        Assert.Equal("2019 Israel", Show(app).Page.Title);
    }

    [Fact]
    public void FontSizeStepsBetweenSmallAndLargeAndIsKept()
    {
        // 14 is the lower bound, so the second button starts disabled.
        Settings.LyricsFontSize = 14;
        var app = StartApp();
        var song = OpenSong(app, 1);
        Assert.Empty(Show(app).Buttons);

        Toolbar(app, "Font size");
        var buttons = Show(app).Buttons;
        Assert.False(buttons[1].IsEnabled);
        // Eight presses reach at least the upper bound of 22, where the first button disables.
        for (var step = 0; step < 8; step++)
            buttons[0].SendClicked();

        Assert.Equal(22, song.FindByName<Label>("lblLyrics").FontSize);
        Assert.False(buttons[0].IsEnabled);
        Assert.True(buttons[1].IsEnabled);
        Assert.Equal(22, Settings.LyricsFontSize);

        song.Navigation.PopAsync();
        // A fresh App still shows 22, so the size outlives the page.
        var next = OpenSong(StartApp(), 2);
        Assert.Equal(22, next.FindByName<Label>("lblLyrics").FontSize);
    }

    [Fact]
    public void VideoShowsAndHidesItsAddressOrToastsWithoutOne()
    {
        var app = StartApp();
        OpenSong(app, 1);

        Toolbar(app, "Show video");
        Assert.Contains("web: https://video.example/watch/es2019", Show(app).ToString());
        Toolbar(app, "Show video");
        Assert.DoesNotContain("web:", Show(app).ToString());

        Show(app).Page.Navigation.PopAsync();
        OpenSong(app, 2);
        var output = new StringWriter();
        var console = Console.Out;
        // The toast is written to standard output; finally restores the console even if the step
        // fails.
        Console.SetOut(output);
        try
        {
            Toolbar(app, "Show video");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal("[toast] Sorry. No video available at the moment.", output.ToString().Trim());
        Assert.DoesNotContain("web:", Show(app).ToString());
    }

    /// <summary>
    /// Opens 2019, taps the 1-based song row and returns the page then shown.
    /// </summary>
    static Page OpenSong(App app, int row)
    {
        var list = OpenYear(app, 2).Lists[0];
        WaitFor(() => Rows(Show(app)).Count == 3);
        list.NotifyRowTapped(row - 1);
        return Show(app).Page;
    }

    static void Toolbar(App app, string text) =>
        ((IMenuItemController)Show(app).Page.ToolbarItems.Single(item => item.Text == text)).Activate();
}
