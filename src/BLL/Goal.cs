/*
 * Builds SQLite statements for the goal table as text and runs them through the shared
 * SqlLiteHelper.Instance, turning each returned row hashtable into a Model.Goal through
 * hash2model. Writes are formatted with string.Format, and every free-text field passes through
 * escape first. Reads go through query_by_sql for lists or query_first for a single row. Status is
 * stored as the GoalStatus name, so the queries compare it with literals such as 'New' or
 * 'Confirm'. append sends its two updates together in a single batch_execute call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Obremex.CommonLib.Sqlite;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw.BLL
{
    public class Goal
    {
        /// <summary>
        /// Reads each column by name, so a row missing a column makes ToString throw on the null
        /// value. A null row maps to null, which get_last_index relies on when the table is empty.
        /// Status is parsed ignoring case.
        /// </summary>
        protected static Obremex.LuckyDraw.Model.Goal hash2model(Hashtable hash) {
            if (hash == null)
            {
                return null;
            }
            else
            {
                return new Obremex.LuckyDraw.Model.Goal()
                {
                    Id = int.Parse(hash["Id"].ToString()), 
                    LuckyItemNumber = hash["LuckyItemNumber"].ToString(), 
                    LuckyItemName = hash["LuckyItemName"].ToString(), 
                    Index = int.Parse(hash["Index"].ToString()), 
                    Man = hash["Man"].ToString(), 
                    Key = hash["Key"].ToString(), 
                    Time = DateTime.Parse(hash["Time"].ToString()), 
                    Status = (GoalStatus)Enum.Parse(typeof(GoalStatus), hash["Status"].ToString(), true) 
                };
            }

        }

        private static string escape(string value)
        {
            // Doubles single quotes, so O'Brien becomes O''Brien and stays inside the quoted
            // literal. Null passes through, and string.Format then renders it as an empty string,
            // so the column receives ''.
            return value == null ? value : value.Replace("'", "''");
        }

        public static List<Obremex.LuckyDraw.Model.Goal> query_by_sql(string sql)
        {
            List<Hashtable> htlist = SqlLiteHelper.Instance.query(sql);
            List<Obremex.LuckyDraw.Model.Goal> list = new List<Obremex.LuckyDraw.Model.Goal>();

            // Each row maps to one model, so the list keeps the row order the SQL asked for.
            foreach (Hashtable ht in htlist)
            {
                Obremex.LuckyDraw.Model.Goal model = hash2model(ht);
                list.Add(model);
            }

            return list;
        }

        public static string sql_add(Obremex.LuckyDraw.Model.Goal model)
        {
            // Id is left out of the column list. Index is bracketed because it is an SQL keyword.
            // Time is written as yyyy-MM-dd HH:mm:ss text, which sorts in time order as a string,
            // so ORDER BY Time in the queries below works.
            return string.Format("insert into {0} (LuckyItemNumber, LuckyItemName, [Index], Man, Key, Time, Status) values ('{1}', '{2}', {3}, '{4}', '{5}', '{6}', '{7}')", Model.Goal.TableName, escape(model.LuckyItemNumber), escape(model.LuckyItemName), model.Index, escape(model.Man), escape(model.Key), model.Time.ToString("yyyy-MM-dd HH:mm:ss"), model.Status.ToString());
        }

        public static string sql_update(Obremex.LuckyDraw.Model.Goal model)
        {
            // Id ({1}) is used only in the where clause. Every other column is overwritten from
            // the model, so callers must pass a fully loaded goal, not just the changed fields.
            return string.Format("update {0} set LuckyItemNumber='{2}', LuckyItemName='{3}', [Index]={4}, Man='{5}', Key='{6}', Time='{7}',Status='{8}' where Id={1}", Model.Goal.TableName, model.Id, escape(model.LuckyItemNumber), escape(model.LuckyItemName), model.Index, escape(model.Man), escape(model.Key), model.Time.ToString("yyyy-MM-dd HH:mm:ss"), model.Status.ToString());
        }

        public static bool add(Obremex.LuckyDraw.Model.Goal model)
        {
            string sql = sql_add(model);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool clear()
        {
            string sql = string.Format("delete from {0}", Model.Goal.TableName);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool update(Obremex.LuckyDraw.Model.Goal model)
        {
            string sql = sql_update(model);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool delete(int id)
        {
            string sql = string.Format("delete from {0} where Id={1}", Obremex.LuckyDraw.Model.Goal.TableName, id);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        /// <summary>
        /// Sets Status on the caller's object before writing, so that object shows Cancel even if
        /// the update fails.
        /// </summary>
        public static bool cancel(Obremex.LuckyDraw.Model.Goal goal)
        {
            goal.Status = GoalStatus.Cancel;
            string sql = sql_update(goal);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        /// <summary>
        /// The replacement goal takes over the cancelled goal's Index with status Append, and the
        /// cancelled goal becomes Deleted. Both objects are changed in memory before the batch
        /// runs.
        /// </summary>
        public static bool append(Obremex.LuckyDraw.Model.Goal model, Obremex.LuckyDraw.Model.Goal cancel)
        {
            model.Status = GoalStatus.Append;
            model.Index = cancel.Index;

            List<string> sqls = new List<string>();

            string sql = sql_update(model);
            sqls.Add(sql);

            cancel.Status = GoalStatus.Deleted;
            sql = sql_update(cancel);
            sqls.Add(sql);

            return SqlLiteHelper.Instance.batch_execute(sqls);
        }

        public static bool hasGoal(string Key)
        {
            string sql = string.Format("select * from {0} where Key='{1}'", Obremex.LuckyDraw.Model.Goal.TableName, escape(Key));

            return SqlLiteHelper.Instance.query_first(sql) != null;
        }

        public static bool hasGoal()
        {
            string sql = string.Format("select * from {0} limit 1", Obremex.LuckyDraw.Model.Goal.TableName);

            return SqlLiteHelper.Instance.query_first(sql) != null;
        }

        /// <summary>
        /// Moves a row from New to Confirm only. A row with any other status matches nothing and is
        /// left as it is.
        /// </summary>
        public static bool confirm(int id)
        {
            string sql = string.Format("update {0} set Status='Confirm' where id={1} and Status='New' ", Model.Goal.TableName, id);

            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static List<Obremex.LuckyDraw.Model.Goal> query(int maxCount)
        {
            // Newest first. With maxCount 10 this ends with "limit 10".
            string sql = string.Format("select * from {0} order by Time desc limit {1}", Model.Goal.TableName, maxCount);

            return query_by_sql(sql);
        }

        public static List<Obremex.LuckyDraw.Model.Goal> query(List<GoalStatus> listStatus, string order = "")
        {
            string sql = string.Format("select * from {0}", Model.Goal.TableName);

            // "1=1" lets the status filter be added with "and". The OR chain starts from the
            // always-false "1<>1", so [New, Confirm] gives "and (1<>1 or Status='New' or
            // Status='Confirm')". An empty list adds no filter and returns every row.
            string where = " where 1=1 ";
            if (listStatus.Count > 0)
            {
                string sql_where = "1<>1";
                foreach (GoalStatus status in listStatus)
                {
                    sql_where += string.Format(" or Status='{0}'", status.ToString());
                }

                where += string.Format(" and ({0})", sql_where);
            }

            // order is inserted as raw SQL text. When it is empty, the default groups rows by item
            // number with the highest Index first.
            sql = sql + where + " order by " + (string.IsNullOrEmpty(order) ? "LuckyItemNumber, [Index] desc" : order);

            return query_by_sql(sql);
        }

        public static List<Obremex.LuckyDraw.Model.Goal> query_all(string order = "")
        {
            string sql = string.Format("select * from {0}", Model.Goal.TableName) + " order by " + (string.IsNullOrEmpty(order) ? "Time, [Index]" : order);

            return query_by_sql(sql);
        }

        /// <summary>
        /// Returns the largest Index in the table, or 0 when there are no rows. Only the first row
        /// of the descending sort is used.
        /// </summary>
        public static int get_last_index()
        {
            string sql = string.Format("select * from {0} Order by [Index] desc", Model.Goal.TableName);
            Model.Goal goal = hash2model(SqlLiteHelper.Instance.query_first(sql));
            if (goal == null)
            {
                return 0;
            }
            else
            {
                return goal.Index;
            }
        }

        public static int get_count(string lucky_number)
        {
            // Counts only Confirm rows for this item number, so New, Cancel, Append and Deleted
            // goals are not counted.
            string sql = string.Format("select Count(Id) as Count from {0} where LuckyItemNumber='{1}' and Status='Confirm'", Model.Goal.TableName, escape(lucky_number));

            Hashtable hash = SqlLiteHelper.Instance.query_first(sql);

            // Returns 0 when no row comes back at all.
            if (hash == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(hash["Count"].ToString());
            }
        }
    }
}
