using Xamarin.Forms;

using NewEurovisionLyrics.Services;
using NewEurovisionLyrics.Views;

namespace NewEurovisionLyrics
{
    public partial class App : Application
    {
        /// <summary>
        /// Registers the stores the view models fetch from DependencyService, then opens the main
        /// page with its side menu.
        /// </summary>
        public App()
        {
            InitializeComponent();

            DependencyService.Register<SongsDataStore>();
            DependencyService.Register<YearsDataStore>();
            MainPage = new MainPage();
        }
    }
}
