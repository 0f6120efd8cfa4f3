using System.ComponentModel;
using Xamarin.Forms;

namespace NewEurovisionLyrics.Views
{
    /// <summary>
    /// The side menu of years as Master; the logo page until a year is picked as Detail.
    /// </summary>
    [DesignTimeVisible(false)]
    public partial class MainPage : MasterDetailPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
