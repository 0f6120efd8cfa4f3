/*
 * Presents one song's lyrics with an adjustable font size and a toggleable video view. The font
 * size is read from Settings at construction. Each step changes it by one point, and
 * TextSizeAdjust recomputes CanGrow and CanShrink against the platform's Large and Small label
 * sizes. AfterTextSizeChange then raises the bound property changes and writes the new size back
 * to Settings, so the choice carries over to the next song. The video view only opens when the
 * song has a VideoUrl; otherwise a toast explains that no video is available.
 */
using System;
using System.Windows.Input;

using Acr.UserDialogs;

using NewEurovisionLyrics.Models;

using Newtonsoft.Json;

using Xamarin.Forms;

using NewEurovisionLyrics.Helpers;

namespace NewEurovisionLyrics.ViewModels
{
    class SongViewModel : BaseViewModel
    {
        public Song Song
        {
            get; set;
        }
        public SongViewModel(Song song)
        {
            Song = song;
            // Country is trimmed because it is shown after the " #" marker.
            Title = song.CountryName + " #"+  song.Country.Trim();

            FontSizeBarVisible = false;
            VideoVisible = false;
            
            LyricsFontSize = Settings.LyricsFontSize;
            // Called at construction too, so the grow and shrink flags match a persisted size that
            // lies outside the Small–Large range.
            TextSizeAdjust(); 
            AfterTextSizeChange();

        }

        public ICommand FontSizeBarVisibilityCommand => new Command(FontSizeBarVisibility);
        public ICommand VideoVisibilityCommand => new Command(VideoVisibility);
       
        private async void VideoVisibility(object obj)
        {
            // Without a URL, the video view is forced closed rather than toggled, so repeated taps
            // only repeat the toast.
            if (string.IsNullOrEmpty(Song.VideoUrl))
            {
                VideoVisible = false;
                UserDialogs.Instance.Toast("Sorry. No video available at the moment.");

            }
            else
            {
                VideoVisible = !VideoVisible;            
            }
            OnPropertyChanged(nameof(VideoVisible));
        }

        private void FontSizeBarVisibility(object obj)
        {
            FontSizeBarVisible = !FontSizeBarVisible;
            OnPropertyChanged(nameof(FontSizeBarVisible));
        }

        /// <summary>
        /// CanShrink and CanGrow expose the size bounds for the UI; the increment and decrement
        /// below do not check them.
        /// </summary>
        public bool CanShrink { get; set; }
        private bool canGrow = true;
        public bool CanGrow
        {
            get { return canGrow; }
            set { canGrow = value; }
        }

        public ICommand SizeSmaller => new Command(SmallerSizeText);
        public ICommand SizeBigger => new Command(BiggerSizeText);

        private void BiggerSizeText(object obj)
        {
            // Steps by one point; for example, if Large is 20, going from 19 to 20 turns CanGrow
            // false.
            LyricsFontSize++;
            TextSizeAdjust();
            AfterTextSizeChange();
        }

        private void SmallerSizeText(object obj)
        {
            LyricsFontSize--;
            TextSizeAdjust();
            AfterTextSizeChange();
        }

        public double LyricsFontSize { get; private set; }

        public bool FontSizeBarVisible { get; private set; }
        public bool VideoVisible { get; private set; }

        private void TextSizeAdjust()
        {
            double sizeMax = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            double sizeMin = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            // Strict comparisons: a size equal to Large disables growing, and a size equal to
            // Small disables shrinking.
            CanGrow = LyricsFontSize < sizeMax;
            CanShrink = LyricsFontSize > sizeMin;
        }

        private void AfterTextSizeChange()
        {
            OnPropertyChanged(nameof(LyricsFontSize));
            OnPropertyChanged(nameof(CanShrink));
            OnPropertyChanged(nameof(CanGrow));

            // Persisted on every change, including the construction-time call, which writes back
            // the value it just read.
            Settings.LyricsFontSize = LyricsFontSize;
        }
    }
}
