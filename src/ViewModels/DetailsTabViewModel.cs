/*
 * Builds the tab pages for a song's detail view: a single SongPage wrapping the given song.
 */
using System.Collections.ObjectModel;
using NewEurovisionLyrics.Models;
using NewEurovisionLyrics.Views;
using Xamarin.Forms;

namespace NewEurovisionLyrics.ViewModels
{
    public class DetailsTabViewModel : BaseViewModel
    {
        public ObservableCollection<ContentPage> Tabs
        {
            get; set;
        }
        
        public DetailsTabViewModel(Song song)
        {
            Tabs = new ObservableCollection<ContentPage>();

            var songPage = new SongPage(song);
            Tabs.Add(songPage);
               
            // Tabs is a plain auto-property with no notification of its own, so the change is
            // raised here once the collection is filled.
            OnPropertyChanged(nameof(Tabs));
        }
    }
}
