/*
 * Stores and reads log entries in SQLite through SqlLiteHelper.Instance, following the same
 * pattern as the goal data access. Each entry carries a BizCode, which is the LogType name stored
 * as text, so add, clear and query all filter or write by that name. add and batch_add stamp
 * entries with DateTime.Now. batch_add builds one insert per message and hands them all to
 * batchInsert. Rows come back as hashtables and are mapped to Model.Log by hash2model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Obremex.CommonLib.Sqlite;
using Obremex.CommonLib.Util;

namespace Obremex.LuckyDraw.BLL
{
    public class Log
    {
        /// <summary>
        /// Null row maps to null. A missing column makes ToString throw on the null value. Time is
        /// parsed from the stored text.
        /// </summary>
        protected static Obremex.LuckyDraw.Model.Log hash2model(Hashtable hash)
        {
            if (hash == null)
            {
                return null;
            }
            else
            {
                return new Obremex.LuckyDraw.Model.Log()
                {
                    Id = int.Parse(hash["Id"].ToString()),
                    BizCode = hash["BizCode"].ToString(),
                    Message = hash["Message"].ToString(),
                    Time = DateTime.Parse(hash["Time"].ToString())
                };
            }

        }

        /// <summary>
        /// Doubles single quotes so messages containing ' stay inside their SQL literal. Null
        /// becomes an empty string once formatted.
        /// </summary>
        private static string escape(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        public static List<Obremex.LuckyDraw.Model.Log> query_by_sql(string sql)
        {
            List<Hashtable> htlist = SqlLiteHelper.Instance.query(sql);
            List<Obremex.LuckyDraw.Model.Log> list = new List<Obremex.LuckyDraw.Model.Log>();

            foreach (Hashtable ht in htlist)
            {
                Obremex.LuckyDraw.Model.Log model = hash2model(ht);
                list.Add(model);
            }

            return list;
        }

        public static string sql_add(Obremex.LuckyDraw.Model.Log model)
        {
            // Id is not in the column list. Time uses sortable text, which lets query order by
            // Time correctly.
            return string.Format("insert into {0} (BizCode, Message, Time) values ('{1}', '{2}', '{3}')", Obremex.LuckyDraw.Model.Log.TableName, escape(model.BizCode), escape(model.Message), model.Time.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        public static string sql_update(Obremex.LuckyDraw.Model.Log model)
        {
            // Id appears only in the where clause. BizCode, Message and Time are all rewritten
            // from the model.
            return string.Format("update {0} set BizCode='{2}', Message='{3}', Time='{4}' where Id={1}", Obremex.LuckyDraw.Model.Log.TableName, model.Id, escape(model.BizCode), escape(model.Message), model.Time.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        public static bool add(Obremex.LuckyDraw.Model.LogType bizCode, string message)
        {
            // The caller supplies only the type and text. The timestamp is taken when the
            // statement is built.
            string sql = sql_add(new Obremex.LuckyDraw.Model.Log() { BizCode = bizCode.ToString(), Message = message, Time = DateTime.Now });
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        /// <summary>
        /// Each message gets its own DateTime.Now, so timestamps within one batch may differ
        /// slightly. An empty msgs list passes an empty statement list to batchInsert.
        /// </summary>
        public static bool batch_add(Obremex.LuckyDraw.Model.LogType bizCode, List<string> msgs)
        {
            List<string> sqls = new List<string>();

            foreach (string msg in msgs)
            {
                string sql = sql_add(new Obremex.LuckyDraw.Model.Log() { BizCode = bizCode.ToString(), Message = msg, Time = DateTime.Now });
                sqls.Add(sql);
            }

            return SqlLiteHelper.Instance.batchInsert(sqls);
        }

        public static bool clear(Obremex.LuckyDraw.Model.LogType bizCode)
        {
            // Removes only the entries of this one LogType and leaves the others.
            string sql = string.Format("delete from {0} where BizCode = '{1}'", Obremex.LuckyDraw.Model.Log.TableName, bizCode.ToString());
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool update(Obremex.LuckyDraw.Model.Log model)
        {
            string sql = sql_update(model);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool delete(int id)
        {
            string sql = string.Format("delete from {0} where Id={1}", Obremex.LuckyDraw.Model.Log.TableName, id);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static List<Obremex.LuckyDraw.Model.Log> query(Obremex.LuckyDraw.Model.LogType BizCode)
        {
            // Returns the given type's entries, oldest first.
            string sql = string.Format("select * from {0} where BizCode='{1}' order by Time", Obremex.LuckyDraw.Model.Log.TableName, BizCode.ToString());
            return query_by_sql(sql);
        }
    }
}
