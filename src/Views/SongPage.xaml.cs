/*
 * Shows one song on a Xamarin.Forms page, binding it through a view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NewEurovisionLyrics.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SongPage: ContentPage
    {
        public SongPage(Models.Song song)
        {
            InitializeComponent();

            // A null song leaves the binding context unset.
            if (song != null)
            {
                this.BindingContext = new ViewModels.SongViewModel(song);
            }
        }
    }
}
