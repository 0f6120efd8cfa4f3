/*
 * Menu entry that pairs a display title with its kind, Browse or About.
 */
namespace NewEurovisionLyrics.Models
{
    public enum MenuItemType
    {
        Browse,
        About
    }

    public class HomeMenuItem
    {
        public MenuItemType Id { get; set; }

        public string Title { get; set; }
    }
}
