using System.ComponentModel;
using System.Runtime.CompilerServices;

using Xamarin.Forms;

using NewEurovisionLyrics.Models;
using NewEurovisionLyrics.Services;

namespace NewEurovisionLyrics.ViewModels
{
    /// <summary>
    /// Title and IsBusy tell bound views when they change; the stores come from DependencyService.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Resolved through DependencyService on every access rather than stored.
        /// </summary>
        public IDataStore<Song> SongsDataStore => DependencyService.Get<IDataStore<Song>>();
        public IDataStore<Year> YearsDataStore => DependencyService.Get<IDataStore<Year>>();

        bool isBusy = false;
        public bool IsBusy
        {
            get { return isBusy; }
            // Raises PropertyChanged even when the value has not changed.
            set { isBusy = value; OnPropertyChanged(); }
        }

        string title = string.Empty;
        public string Title
        {
            get { return title; }
            set { title = value; OnPropertyChanged(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters pass no argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
