/*
 * Code-behind for a Xamarin.Forms view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NewEurovisionLyrics.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YearsTemplate : ContentView
    {
        public YearsTemplate()
        {
            // Loads the XAML-defined content.
            InitializeComponent();
        }
    }
}
