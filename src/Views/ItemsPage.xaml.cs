/*
 * Code-behind for a Xamarin.Forms page: the parameterless constructor hides the search controls,
 * and the Year constructor binds the page to a view model built from that year.
 */
using System.ComponentModel;
using NewEurovisionLyrics.Models;
using NewEurovisionLyrics.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NewEurovisionLyrics.Views
{
    [DesignTimeVisible(false)]
    public partial class ItemsPage : ContentPage
    {
        ItemsViewModel viewModel;

        public ItemsPage()
        {
            InitializeComponent();
            // Without a year, search is turned off and its toolbar item has its icon and text
            // cleared.
            Search.IsVisible = false;
            SearchMenu.IconImageSource = "";
            SearchMenu.Text = "";
        }

        public ItemsPage(Year year)
        {
            InitializeComponent();

            // The same view model instance is kept in the field and set as the page's binding
            // source.
            BindingContext = viewModel = new ItemsViewModel(year);
        }
    }
}
