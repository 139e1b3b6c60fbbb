/*
 * Sets up and versions the lottery app's SQLite store through SqlLiteHelper's shared instance. On
 * start-up the store is opened from the application's database folder, or created and seeded when
 * the file is absent. The seed rows give the default shortcut keys that the key handlers look up
 * and a few print settings. A version number kept as a setting row is compared with the built-in
 * value so that a missing version row can be added later.
 */
using Obremex.CommonLib.Sqlite;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    public class DBController
    {

        /// <summary>
        /// Returns the connect result for an existing file; for a new file it creates, connects and
        /// seeds, and the result then comes from schema creation.
        /// </summary>
        public static bool connect_db()
        {

            // The path is built from the executable's start-up folder, so the database travels
            // with the install directory rather than the working directory.
            string db_filepath = Application.StartupPath + @"\database\current.db";
            if (File.Exists(db_filepath))
            {
                return SqlLiteHelper.Instance.connectToDatabase(db_filepath);
            }
            else
            {
                SqlLiteHelper.Instance.createNewDb(db_filepath);
                SqlLiteHelper.Instance.connectToDatabase(db_filepath);
                return create_new_schema(db_filepath);
            }

        }

        /// <summary>
        /// Built-in schema version that update_schema compares against the stored DBVersion
        /// setting.
        /// </summary>
        static int _curDbVersion = 201712;

        /// <summary>
        /// Reads DBVersion from settings; a missing, empty or non-numeric value gives 0, so such a
        /// store always counts as older than the built-in version.
        /// </summary>
        public static int getDbVersion()
        {
            int ret = 0;
            string ver = BLL.Setting.get_setting_value("DBVersion");
            if (string.IsNullOrEmpty(ver))
            {
                return ret;
            }
            int.TryParse(ver, out ret);
            return ret;

        }

        /// <summary>
        /// Builds every create and insert statement as text first and then runs them together, so
        /// the tables exist before the seed rows that follow them.
        /// </summary>
        public static bool create_new_schema(string filepath)
        {
            List<string> sql_list = new List<string>();

            //创建表
            string sql = string.Format("create table {0} (Id INTEGER PRIMARY KEY, GroupCode varchar(32), Key varchar(32), Value text, Remark text)", Model.Setting.TableName);
            sql_list.Add(sql);

            // Index is bracketed because it is an SQL keyword and would otherwise not parse as a
            // column name.
            sql = string.Format("create table {0} (Id INTEGER PRIMARY KEY, LuckyItemNumber varchar(32), LuckyItemName varchar(64), [Index] Int, Man varchar(64), [Key] text, Time datetime, Status varchar(32))", Model.Goal.TableName);
            sql_list.Add(sql);

            sql = string.Format("create table {0} (Id INTEGER PRIMARY KEY, BizCode varchar(256), Message varchar(256), Time datetime)", Model.Log.TableName);
            sql_list.Add(sql);

            sql = string.Format("create table {0} (Id INTEGER PRIMARY KEY, BizCode varchar(256), KeyCode varchar(256), Control Int, Alt Int, Shift Int)", Model.ShortKey.TableName);
            sql_list.Add(sql);

            //插入默认值
            sql = "insert into {0} (BizCode, KeyCode, Control, Alt, Shift) values ('{1}', '{2}', {3}, {4}, {5})";
            // Keys values are formatted by enum name, so Keys.Space is stored as "Space"; the key
            // handler queries with e.KeyCode.ToString(), and the 0/1 columns are matched against
            // the Control, Alt and Shift flags.
            sql_list.Add(string.Format(sql, Model.ShortKey.TableName, "SwitchScroll", Keys.Space, 0, 0, 0));
            sql_list.Add(string.Format(sql, Model.ShortKey.TableName, "SwitchScroll2", Keys.PageDown, 0, 0, 0));
            sql_list.Add(string.Format(sql, Model.ShortKey.TableName, "EndScroll", Keys.Enter, 0, 0, 0));
            sql_list.Add(string.Format(sql, Model.ShortKey.TableName, "SwitchAllResult", Keys.F5, 0, 0, 0));
            // F5 appears twice and only the Control flag tells the two actions apart: plain F5
            // switches all results, Ctrl+F5 the fixed results.
            sql_list.Add(string.Format(sql, Model.ShortKey.TableName, "SwitchFixResult", Keys.F5, 1, 0, 0));
            sql_list.Add(string.Format(sql, Model.ShortKey.TableName, "SwitchController", Keys.Q, 1, 0, 0));
            sql_list.Add(string.Format(sql, Model.ShortKey.TableName, "Restart", Keys.R, 1, 0, 0));
            sql_list.Add(string.Format(sql, Model.ShortKey.TableName, "SwitchMusicPlay", Keys.M, 1, 0, 0));
            sql_list.Add(string.Format(sql, Model.ShortKey.TableName, "SwitchSetting", Keys.S, 1, 0, 0));
            sql_list.Add(string.Format(sql, Model.ShortKey.TableName, "PlayBanJiang", Keys.F4, 0, 0, 0));

            // Print settings are inserted with only Key and Value, leaving GroupCode and Remark
            // empty.
            sql = "insert into {0} (Key, Value) values ('{1}', '{2}')";
            sql_list.Add(string.Format(sql, Model.Setting.TableName, "Print.Title", "星河店庆-兑奖单"));
            sql_list.Add(string.Format(sql, Model.Setting.TableName, "Print.Tail", "温馨提示:请妥善保管小票，凭票兑奖"));
            sql_list.Add(string.Format(sql, Model.Setting.TableName, "Print.Exclude", "谢谢参与"));

            SqlLiteHelper.Instance.batch_execute(sql_list);
            return true;
        }



        public static bool update_schema()
        {
            if (getDbVersion() < _curDbVersion)
            {
                // Only a missing DBVersion row is written; an existing row with an older number is
                // left as it is and true is returned.
                if (BLL.Setting.get_setting("DBVersion") == null)
                {
                    return BLL.Setting.update_setting(new Model.Setting() { GroupCode = "系统", Key = "DBVersion", Value = _curDbVersion.ToString(), Remark = "数据库版本" });
                }

            }


            return true;
        }

    }
}
