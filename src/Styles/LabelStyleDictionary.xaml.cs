/*
 * Code-behind for a ResourceDictionary whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NewEurovisionLyrics.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelStyleDictionary : ResourceDictionary
    {
        public LabelStyleDictionary()
        {
            // Loads the entries declared in the paired XAML into this dictionary.
            InitializeComponent();
        }
    }
}
