/*
 * Plain data holder with a string id, text and description, which MockDataStore keeps in memory.
 */
namespace FinalCutPro.Models
{
    public class Item
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
    }
}
