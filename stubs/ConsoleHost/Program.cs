// Stand-in for the phone: sets up the platform, starts the app, prints the screen whenever a
// change has settled and takes one command a line from standard input.
using NewEurovisionLyrics;
using Xamarin.Forms;

namespace ConsoleHost;

static class Program
{
    static readonly TimeSpan SettleTime = TimeSpan.FromMilliseconds(500);

    static void Main()
    {
        var loop = new MainLoop();
        ConsolePlatform.Setup(loop);
        var settled = new ManualResetEventSlim();
        App? app = null;
        string? shown = null;

        loop.Post(() => app = new App());
        new Thread(() =>
        {
            while (true)
            {
                settled.Wait();
                settled.Reset();
                var line = Console.ReadLine();
                loop.Post(() => Run(app!, loop, line ?? "quit"));
                if (line == null)
                    return;
            }
        }) { IsBackground = true }.Start();

        loop.Run(SettleTime, () =>
        {
            var screen = new Screen(app!.MainPage).ToString();
            if (screen != shown)
                Console.Write(Environment.NewLine + (shown = screen) + "> ");
            settled.Set();
        });
    }

    static void Run(App app, MainLoop loop, string line)
    {
        var parts = line.Trim().Split(' ', 2);
        var argument = parts.Length > 1 ? parts[1] : "";
        var screen = new Screen(app.MainPage);
        var main = (MasterDetailPage)app.MainPage;
        switch (parts[0])
        {
            case "menu":
                main.IsPresented = true;
                break;
            case "tap" when int.TryParse(argument, out var row) && screen.Lists.Count > 0 && row >= 1 && row <= screen.Lists[0].TemplatedItems.Count:
                screen.Lists[0].NotifyRowTapped(row - 1);
                break;
            case "toolbar" when screen.Page.ToolbarItems.FirstOrDefault(item => item.Text == argument) is { } item:
                ((IMenuItemController)item).Activate();
                break;
            case "search" when screen.SearchBars.Count > 0:
                screen.SearchBars[0].Text = argument;
                screen.SearchBars[0].OnSearchButtonPressed();
                break;
            case "press" when int.TryParse(argument, out var button) && button >= 1 && button <= screen.Buttons.Count:
                screen.Buttons[button - 1].SendClicked();
                break;
            case "refresh" when screen.Lists.Count > 0:
                screen.Lists[0].SendRefreshing();
                break;
            case "back":
                if (main.IsPresented)
                    main.IsPresented = false;
                else
                    screen.Page.Navigation.PopAsync();
                break;
            case "quit":
                loop.Stop();
                break;
            default:
                Console.Write("? commands: menu, tap N, toolbar TEXT, search TEXT, press N, refresh, back, quit" + Environment.NewLine + "> ");
                break;
        }
    }
}
