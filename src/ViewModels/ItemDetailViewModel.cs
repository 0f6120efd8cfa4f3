/*
 * Holds one Item for a detail view and uses its Text as the title; with no item, the title is
 * null.
 */
using NewEurovisionLyrics.Models;

namespace NewEurovisionLyrics.ViewModels
{
    public class ItemDetailViewModel : BaseViewModel
    {
        public Item Item { get; set; }
        public ItemDetailViewModel(Item item = null)
        {
            Title = item?.Text;
            Item = item;
        }
    }
}
