/*
 * Lists the songs of one Eurovision year for a chosen country, with an optional text search. On
 * construction it loads every song from SongsDataStore and keeps only those whose Year matches.
 * The result goes into a private master list. Filter then rebuilds the bound Songs collection from
 * that list whenever the search text, the search visibility or the loaded data changes. Tapping a
 * song pushes a SongPage onto the navigation stack of the master-detail page's Detail.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Acr.UserDialogs;

using Xamarin.Forms;

using NewEurovisionLyrics.Models;
using NewEurovisionLyrics.Views;

namespace NewEurovisionLyrics.ViewModels
{
    public class ItemsViewModel : BaseViewModel
    {
        /// <summary>
        /// Master list of the year's songs; Songs is always rebuilt from it and never edited in
        /// place.
        /// </summary>
        private List<Song> songsList;

        private bool searchVisible;
        private string _FilterText;

        public ObservableCollection<Song> Songs { get; set; }
        public Command LoadItemsCommand { get; set; }

        public Year Year { get; set; }
        /// <summary>
        /// Drives the empty-state view: it is false while loading and becomes true only when a load
        /// finishes with no matching songs.
        /// </summary>
        public bool IsEmpty { get; private set; }

        /// <summary>
        /// The setter raises no change notification, so each caller raises it explicitly.
        /// </summary>
        public bool SearchVisible
        {
            get { return searchVisible; }
            set { searchVisible = value; }
        }

        public string FilterText
        {
            get { return _FilterText; }
            // Every keystroke re-filters immediately, so FilterCommand is not needed for live
            // search.
            set
            {
                _FilterText = value;                
                Filter();
            }
        }

        public ItemsViewModel(Year year)
        {
            Year = year;
            Title = year?.YearYear + " " + year.Country;

            IsEmpty = true;
            SearchVisible = false;

            songsList = new List<Song>();

            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            // The load starts at once, so Songs is empty until the awaited fetch completes.
            LoadItemsCommand.Execute(null);
        }

        public ICommand SongTappedCommand => new Command(SongItemTapped);

        private void SongItemTapped(object obj)
        {
            // Assumes the tapped item is a Song, the app's MainPage is a MasterDetailPage and its
            // Detail is a NavigationPage; any other shape throws InvalidCastException.
            Song song = (Song)obj;
            var mainPage = (MasterDetailPage)Application.Current.MainPage;
            mainPage.IsPresented = false;

            var songPage = new SongPage(song);
            var navigationPage = (NavigationPage)mainPage.Detail;
            navigationPage.PushAsync(songPage);
        }

        public ICommand SearchShowHideCommand => new Command(SearchShowHide);

        private void SearchShowHide()
        {
            SearchVisible = !SearchVisible;
            OnPropertyChanged(nameof(SearchVisible));
            Filter();
        }

        public ICommand FilterCommand => new Command(Filter);

        private void Filter()
        {
            // With nothing loaded, the search bar is forced hidden, so toggling it on an empty
            // year has no visible effect.
            if (songsList.Count==0)
            {
                SearchVisible = false;
                OnPropertyChanged(nameof(SearchVisible));
            }

            // Hiding the search bar keeps the typed text but ignores it, so the full list comes
            // back.
            string filterText =   SearchVisible ? FilterText : string.Empty;

            // Filter
            if (!string.IsNullOrEmpty(filterText))
            {
                // Case-insensitive substring match across four fields; for example, "swe" matches
                // a CountryName of "Sweden" because both sides are upper-cased before Contains.
                var filteredSongsList = songsList.Where(song => (
                    song.CountryName.ToUpper().Contains(filterText.ToUpper()) ||
                    song.Country.ToUpper().Contains(filterText.ToUpper()) ||
                    song.Artist.ToUpper().Contains(filterText.ToUpper()) || 
                    song.SongName.ToUpper().Contains(filterText.ToUpper())
                    ));

                // A new collection replaces Songs rather than mutating it, so the explicit
                // notification below is what refreshes the list view.
                Songs = new ObservableCollection<Song>(filteredSongsList);
            }
            else
            {
                Songs = new ObservableCollection<Song>(songsList);
            }
            OnPropertyChanged(nameof(Songs));
        }

        async Task ExecuteLoadItemsCommand()
        {
            // Cleared before fetching so the empty-state view does not show while data is in
            // flight.
            IsEmpty = false;
            OnPropertyChanged(nameof(IsEmpty));

            try
            {
                songsList.Clear();
                // The rest, including Filter and the property changes, runs back on the UI thread.
                var items = await SongsDataStore.GetItemsAsync(true); 
                // fill for selected year only 
                foreach (var item in items.Where(item=>item.Year==Year.YearYear))
                {
                    songsList.Add(item);
                }
                if (songsList.Count==0){
                    IsEmpty = true;
                    OnPropertyChanged(nameof(IsEmpty));    
                }
            }
            catch (Exception ex)
            {
                // On failure, IsEmpty stays false and the list shows whatever was added before the
                // exception.
                Debug.WriteLine(ex);
                UserDialogs.Instance.Toast("Sorry. Songs could not be loaded at the moment.");
            }
            finally
            {
                // Runs on both success and failure, so Songs always mirrors songsList and the
                // search state after a load.
                Filter();
                IsBusy = false;
            }
        }
    }
}
