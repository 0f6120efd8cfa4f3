using System.ComponentModel;
using NewEurovisionLyrics.ViewModels;
using Xamarin.Forms;

namespace NewEurovisionLyrics.Views
{
    [DesignTimeVisible(false)]
    public partial class MenuPage : ContentPage
    {
        public MenuPage()
        {
            InitializeComponent();

            // Each built MenuPage gets its own new MenuViewModel.
            BindingContext = new MenuViewModel();
        }
    }
}
