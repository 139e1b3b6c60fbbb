// Stand-in for the maker's Obremex.CommonLib.Sqlite library (not available here): a single
// SQLite connection over Mono.Data.Sqlite, used under a lock, that runs the program's own SQL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using Obremex.CommonLib.App;

namespace Obremex.CommonLib.Sqlite
{
    public class SqlLiteHelper
    {
        public static readonly SqlLiteHelper Instance = new SqlLiteHelper();

        private readonly object _lock = new object();
        private SqliteConnection _connection;

        // Creates the folder and an empty database file.
        public void createNewDb(string path)
        {
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            SqliteConnection.CreateFile(path);
        }

        public bool connectToDatabase(string path)
        {
            lock (_lock)
            {
                try
                {
                    if (_connection != null)
                    {
                        _connection.Close();
                    }
                    _connection = new SqliteConnection("Data Source=" + path + ";Version=3;");
                    _connection.Open();
                    return true;
                }
                catch (Exception e)
                {
                    Log.OutputException(e);
                    _connection = null;
                    return false;
                }
            }
        }

        public bool executeNonQuery(string sql)
        {
            return batch_execute(new List<string> { sql });
        }

        // Runs every statement in one transaction; any failure rolls all of them back.
        public bool batch_execute(List<string> sqls)
        {
            lock (_lock)
            {
                SqliteTransaction transaction = null;
                try
                {
                    transaction = _connection.BeginTransaction();
                    foreach (string sql in sqls)
                    {
                        using (SqliteCommand command = new SqliteCommand(sql, _connection, transaction))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    Log.OutputException(e);
                    if (transaction != null)
                    {
                        try { transaction.Rollback(); } catch (Exception) { }
                    }
                    return false;
                }
            }
        }

        public bool batchInsert(List<string> sqls)
        {
            return batch_execute(sqls);
        }

        // Each row maps column name to value; NULL stays DBNull.Value, whose text is empty.
        public List<Hashtable> query(string sql)
        {
            List<Hashtable> rows = new List<Hashtable>();
            lock (_lock)
            {
                try
                {
                    using (SqliteCommand command = new SqliteCommand(sql, _connection))
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Hashtable row = new Hashtable();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                row[reader.GetName(i)] = reader.GetValue(i);
                            }
                            rows.Add(row);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.OutputException(e);
                }
            }
            return rows;
        }

        public Hashtable query_first(string sql)
        {
            List<Hashtable> rows = query(sql);
            return rows.Count > 0 ? rows[0] : null;
        }

        public bool hasRecord(string sql)
        {
            return query_first(sql) != null;
        }
    }
}
