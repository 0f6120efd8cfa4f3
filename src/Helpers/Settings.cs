/*
 * Persists the lyrics font size through the cross-platform settings store. Until a value is saved,
 * it falls back to the platform's small Label font size.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Xamarin.Forms;

namespace NewEurovisionLyrics.Helpers
{
    public static class Settings
    {
        const string LyricsFontSizeKey = "lyrics_font_size";

        static ISettings AppSettings => CrossSettings.Current;

        static readonly double LyricsFontSizeDefault = Device.GetNamedSize(NamedSize.Small, typeof(Label));

        public static double LyricsFontSize
        {
            get
            {
                // nameof yields the text "LyricsFontSizeKey", and the getter and setter both use
                // that key.
                return AppSettings.GetValueOrDefault(nameof(LyricsFontSizeKey), LyricsFontSizeDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(nameof(LyricsFontSizeKey), value);
            }
        }
    }
}
