/*
 * Plain data holder for a category's number and name, both settable strings.
 */
namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 方案类别
    /// </summary>
    public class SchemaCategory
    {
        public string Number { get; set; }

        public string Name { get; set; }
    }
}
