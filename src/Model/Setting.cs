/*
 * Plain row for the setting table, read and written by the BLL Setting class.
 */
namespace Obremex.LuckyDraw.Model
{
    public class Setting
    {
        public static string TableName = "setting";

        public int Id;

        public string GroupCode;

        public string Key;

        public string Value;

        public string Remark;
    }
}
