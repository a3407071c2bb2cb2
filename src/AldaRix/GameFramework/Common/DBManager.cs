/*
 * Runs SQL against an in-memory SQLite database and maps each result row onto a new object by
 * matching column names to public fields. The connection opens on first use and runs the whole
 * CacheDB.sql script then, so later queries see its tables. RunDBCommand picks a fixed SQL text by
 * SqlCommandIndex and returns the first mapped row. Query takes any SQL with one @value parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Server.Data;

namespace AldaRix.GameFramework.Common
{
    /// <summary>
    /// 本地缓存库(SQLite, 内存中), 首次使用时执行 Assets/GameRes/DB/CacheDB.sql 建表和数据
    /// </summary>
    public class DBManager
    {
        private static readonly Dictionary<SqlCommandIndex, string> SqlCommands = new Dictionary<SqlCommandIndex, string>
        {
            { SqlCommandIndex.GetComCfgItem, "SELECT Value FROM ComCfg WHERE ID = @value" },
        };

        private SqliteConnection connection;

        private SqliteConnection Connection
        {
            get
            {
                if (null == connection)
                {
                    // A :memory: database lives only while this connection is open, so the
                    // connection is kept for the manager's lifetime.
                    connection = new SqliteConnection("Data Source=:memory:");
                    connection.Open();
                    using (SqliteCommand cmd = connection.CreateCommand())
                    {
                        cmd.CommandText = File.ReadAllText(UnityEngine.Application.dataPath + "/GameRes/DB/CacheDB.sql");
                        cmd.ExecuteNonQuery();
                    }
                }
                return connection;
            }
        }

        /// <summary>
        /// 执行一条命令, 返回第一行(没有则为默认值)
        /// </summary>
        public T2 RunDBCommand<T1, T2>(SqlCommandIndex index, T1 value) where T2 : new()
        {
            List<T2> rows = Query<T2>(SqlCommands[index], value);
            // No rows gives default(T2), which is null when T2 is a class.
            return rows.Count > 0 ? rows[0] : default(T2);
        }

        /// <summary>
        /// 执行查询, 参数 @value; 每行按列名填入 T 的同名字段
        /// </summary>
        public List<T> Query<T>(string sql, object value) where T : new()
        {
            List<T> rows = new List<T>();
            using (SqliteCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@value", value);
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Boxed as object so reflection writes land on this one instance even when
                        // T is a struct; the cast back unboxes it.
                        object row = new T();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            SetMember(row, reader.GetName(i), reader.GetValue(i));
                        }
                        rows.Add((T)row);
                    }
                }
            }
            return rows;
        }

        private static void SetMember(object row, string name, object value)
        {
            FieldInfo field = row.GetType().GetField(name);
            // A column with no public field of that name throws here; values are converted to the
            // field type, e.g. SQLite's Int64 into an int field.
            field.SetValue(row, Convert.ChangeType(value, field.FieldType));
        }
    }
}
