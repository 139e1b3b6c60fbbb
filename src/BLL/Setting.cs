/*
 * Stores string settings by key in a SQLite table through SqlLiteHelper, building each SQL
 * statement with string.Format and quote doubling. get_value reads through a static cache that it
 * fills lazily. update_value refreshes that cache and then writes the row, while set_setting,
 * update_setting and clear_group change only the table. Updates match rows by Id and reads match
 * by Key, so writers load the row by key first to get an update instead of an insert.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Obremex.LuckyDraw.Model;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.Sqlite;

namespace Obremex.LuckyDraw.BLL
{
    public class Setting
    {
        /// <summary>
        /// Key-to-value cache shared by the whole process; this class adds or replaces entries but
        /// never removes them.
        /// </summary>
        private static Hashtable htCache = new Hashtable();

        /// <summary>
        /// Doubles each single quote so the text fits inside a '...' SQL literal, e.g. it's becomes
        /// it''s; null stays null, which string.Format writes as empty text.
        /// </summary>
        private static string escape(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        public static string get_value(string key)
        {
            // On a miss the table is queried once; a key with no row yields "", and that empty
            // string stays cached for later calls.
            if (! htCache.Contains(key))
            {
                string v = get_setting_value(key);
                htCache.Add(key, v);
            }

            return htCache[key].ToString();
        }

        public static void update_value(string key, string v)
        {
            if (!htCache.Contains(key))
            {
                htCache.Add(key, v);
            }
            else
            {
                htCache[key] = v;
            }

            // Loading the row supplies its Id so update_setting updates it; a new model has Id 0
            // and is inserted, with its null GroupCode and Remark written as empty text.
            Obremex.LuckyDraw.Model.Setting model = get_setting(key);
            if (model == null)
            {
                model = new Obremex.LuckyDraw.Model.Setting();               
            }
            model.Key = key;
            model.Value = v;
            update_setting(model);
        }

        public static int get_int_value(string key)
        {
            int iValue = 0;
            // TryParse leaves 0 on failure, so "", "abc" or a value past the int range give 0,
            // while "42" gives 42.
            int.TryParse(get_value(key), out iValue);
            return iValue;
        }

        public static bool update_setting(Obremex.LuckyDraw.Model.Setting model)
        {
            string sql;
            // An Id above 0 updates that row, rewriting all four text columns from the model;
            // otherwise a new row is inserted without an Id.
            if (model.Id > 0)
            {
                //采用update语句更新
                sql = string.Format("update {0} set Value='{2}', GroupCode='{3}', Key='{4}', Remark='{5}' where Id={1}",
                                                                                                                   Obremex.LuckyDraw.Model.Setting.TableName,
                                                                                                                   model.Id, escape(model.Value), escape(model.GroupCode), 
                                                                                                                   escape(model.Key), escape(model.Remark));
                return SqlLiteHelper.Instance.executeNonQuery(sql);
            }

            //采用insert语句更新
            sql = string.Format("insert into {0} (GroupCode, Key, Value, Remark) values ('{1}', '{2}', '{3}', '{4}')",
                                                                             Obremex.LuckyDraw.Model.Setting.TableName,
                                                                              escape(model.GroupCode), escape(model.Key), escape(model.Value), escape(model.Remark));
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool clear_group(string group)
        {
            // An empty group matches rows that set_setting created with its default group.
            string sql = string.Format("delete from {0} where GroupCode = '{1}'", Obremex.LuckyDraw.Model.Setting.TableName, escape(group));
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool set_setting(string key, string v, string group="")
        {
            // The group applies only to a new row; an existing row keeps its GroupCode and Remark,
            // and the cache is not touched.
            Obremex.LuckyDraw.Model.Setting model = get_setting(key);
            if (model != null)
            {
                model.Value = v;
            }
            else
            {
                model = new Obremex.LuckyDraw.Model.Setting();
                model.Key = key;
                model.Value = v;
                model.GroupCode = group;
                model.Remark = "";
            }

            return update_setting(model);
        }

        public static List<Obremex.LuckyDraw.Model.Setting> get_setting()
        {
            string sql = string.Format("select * from {0}", Obremex.LuckyDraw.Model.Setting.TableName);
            List<Hashtable> list_hashtable = SqlLiteHelper.Instance.query(sql);
            List<Obremex.LuckyDraw.Model.Setting> list = new List<Obremex.LuckyDraw.Model.Setting>();
            // Every column is read with ToString, so each row must carry all five; the keyed
            // overload below skips null text columns.
            foreach (Hashtable ht in list_hashtable)
            {
                Obremex.LuckyDraw.Model.Setting model = new Obremex.LuckyDraw.Model.Setting();
                model.Id = int.Parse(ht["Id"].ToString());
                model.GroupCode = ht["GroupCode"].ToString();
                model.Key = ht["Key"].ToString();
                model.Value = ht["Value"].ToString();
                model.Remark = ht["Remark"].ToString();
                list.Add(model);
            }

            return list;
        }

        public static Obremex.LuckyDraw.Model.Setting get_setting(string key)
        {
            string sql = string.Format("select * from {0} where key = '{1}'", Obremex.LuckyDraw.Model.Setting.TableName, escape(key));
            List<Hashtable> list_hashtable = SqlLiteHelper.Instance.query(sql);
            List<Obremex.LuckyDraw.Model.Setting> list = new List<Obremex.LuckyDraw.Model.Setting>();
            // Only the first row is converted and returned; no row gives null.
            foreach (Hashtable ht in list_hashtable)
            {
                Obremex.LuckyDraw.Model.Setting model = new Obremex.LuckyDraw.Model.Setting();
                model.Id = int.Parse(ht["Id"].ToString());
                if (ht["GroupCode"] != null)
                    model.GroupCode = ht["GroupCode"].ToString();
                if (ht["Key"] != null)
                    model.Key = ht["Key"].ToString();
                if (ht["Value"] != null)
                    model.Value = ht["Value"].ToString();
                if (ht["Remark"] != null)
                    model.Remark = ht["Remark"].ToString();
                return model;
            }
            return null;
        }

        public static string get_setting_value(string key)
        {
            string sql = string.Format("select * from {0} where Key = '{1}'", Obremex.LuckyDraw.Model.Setting.TableName, escape(key));
            // Gives the first matching row's Value, or "" when the key has none.
            foreach (Hashtable ht in SqlLiteHelper.Instance.query(sql))
            {
                return ht["Value"].ToString();
            }
            return "";
        }
    }
}
