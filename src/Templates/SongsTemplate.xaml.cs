/*
 * Code-behind for a content view whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NewEurovisionLyrics.Templates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SongsTemplate : ContentView
	{
		public SongsTemplate()
		{
			// Builds the XAML-declared controls; omitting it leaves the view empty.
			InitializeComponent();
		}
	}
}
