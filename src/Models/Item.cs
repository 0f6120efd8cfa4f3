/*
 * Plain data holder with an id, short text and a description.
 */
namespace NewEurovisionLyrics.Models
{
    public class Item
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
    }
}
