/*
 * Saves and looks up keyboard shortcuts in a SQLite table, one row per BizCode, through
 * SqlLiteHelper with SQL built by string.Format. Modifier flags are stored as 1 or 0 and the key
 * as its Keys name, such as F5, which query_by_sql turns back into a Keys value with Enum.Parse.
 * update acts as an upsert keyed on BizCode: hasRecord decides between an update statement and
 * add.
 */
using System;
using System.Linq;
using System.Collections;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.Sqlite;

namespace Obremex.LuckyDraw.BLL
{
    public class ShortKey
    {
        private static string escape(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        public static bool add(Obremex.LuckyDraw.Model.ShortKey model)
        {
            // KeyCode is formatted through Keys.ToString, so Ctrl+F5 is stored as KeyCode 'F5'
            // with Control 1, Alt 0 and Shift 0.
            string sql = string.Format("insert into {0} (BizCode, KeyCode, Control, Alt, Shift) values ('{1}', '{2}', {3}, {4}, {5})",
                                                                    Obremex.LuckyDraw.Model.ShortKey.TableName,
                                                                    escape(model.BizCode), model.KeyCode,
                                                                    model.Control? 1 : 0, model.Alt ? 1 : 0, model.Shift ? 1 : 0);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool clear()
        {
            // Removes every shortcut in the table.
            string sql = string.Format("delete from {0}", Obremex.LuckyDraw.Model.ShortKey.TableName);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool update(Obremex.LuckyDraw.Model.ShortKey model)
        {
            string sql = "";
            // Rows are matched by BizCode, not Id, so a model with Id 0 still updates the existing
            // row for its BizCode.
            if (hasRecord(model.BizCode))
            {
                sql = string.Format("update {0} set KeyCode='{3}',Control={4},Alt={5},Shift={6} where BizCode='{2}'",
                                                                Obremex.LuckyDraw.Model.ShortKey.TableName,
                                                                model.Id, escape(model.BizCode), model.KeyCode.ToString(),
                                                                model.Control ? 1 : 0, model.Alt ? 1 : 0, model.Shift ? 1 : 0);
            }
            else
            {
                return add(model);
            }
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }


        public static bool delete(int id)
        {
            string sql = string.Format("delete from {0} where Id={1}", Obremex.LuckyDraw.Model.ShortKey.TableName, id);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        /// <summary>
        /// Removes every row carrying that BizCode.
        /// </summary>
        public static bool delete(string bizcode)
        {
            string sql = string.Format("delete from {0} where BizCode='{1}'", Obremex.LuckyDraw.Model.ShortKey.TableName, escape(bizcode));
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool hasRecord(string bizcode)
        {
            // Reports only whether the select returns at least one row.
            string sql = string.Format("select * from {0} where BizCode='{1}'", Obremex.LuckyDraw.Model.ShortKey.TableName, escape(bizcode));
            return SqlLiteHelper.Instance.hasRecord(sql);
        }
     

        public static Obremex.LuckyDraw.Model.ShortKey query_by_sql(string sql)
        {
            Hashtable ht = SqlLiteHelper.Instance.query_first(sql);
            // A null or empty first row means no match, so null is returned.
            if (ht == null)
                return null;

            if (ht.Count == 0)
                return null;

            // Only a stored 1 counts as a pressed modifier, and Enum.Parse needs KeyCode to hold a
            // Keys name or number.
            return new Obremex.LuckyDraw.Model.ShortKey()
            {
                Id = int.Parse(ht["Id"].ToString()),
                BizCode = ht["BizCode"].ToString(),
                KeyCode = (System.Windows.Forms.Keys)Enum.Parse(typeof(System.Windows.Forms.Keys), ht["KeyCode"].ToString()),
                Control = int.Parse(ht["Control"].ToString())==1,
                Alt = int.Parse(ht["Alt"].ToString())==1,
                Shift = int.Parse(ht["Shift"].ToString())==1,
            };
        }

        public static Obremex.LuckyDraw.Model.ShortKey query_by_bizcode(string bizcode)
        {
            string sql = string.Format("select * from {0} where BizCode='{1}'", Obremex.LuckyDraw.Model.ShortKey.TableName, escape(bizcode));
            return query_by_sql(sql);
        }

        public static Obremex.LuckyDraw.Model.ShortKey query_by_keycode(string keycode, bool control, bool alt, bool shift)
        {
            // keycode must be the Keys name as stored, e.g. "F5", and all three modifier flags
            // must match exactly, so Ctrl+F5 does not find a row saved as Ctrl+Shift+F5.
            string sql = string.Format("select * from {0} where KeyCode='{1}' and control={2} and alt={3} and shift={4}", Obremex.LuckyDraw.Model.ShortKey.TableName,
                                                                   escape(keycode), control ? 1 : 0, alt ? 1 : 0, shift ? 1 : 0);
            return query_by_sql(sql);
        } 
    }
}
