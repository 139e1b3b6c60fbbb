// Stand-in for the maker's Obremex.CommonLib.Model library (not available here): the
// name/value pair the program binds to combo boxes.
namespace Obremex.CommonLib.Model
{
    public class Dictionary
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
