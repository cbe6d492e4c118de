/*
 * Opens a new SQLite connection for each statement, binds values by position and disposes both the
 * command and the connection afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Web.Hosting;
using Mono.Data.Sqlite;

namespace EvreTix.Common
{
    /// <summary>
    /// App_Data/Panoramic.db的连接, 首次使用时按App_Data/schema.sql建表; 参数依次为@p0, @p1...
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Set once per process, so schema.sql runs again after each restart and must succeed
        /// against existing tables. If the script throws, this stays false and the next command
        /// tries again.
        /// </summary>
        private static bool created;

        private static SqliteCommand Command(string sql, object[] values)
        {
            SqliteConnection conn = new SqliteConnection("Data Source=" + HostingEnvironment.MapPath("~/App_Data/Panoramic.db"));
            conn.Open();
            SqliteCommand cmd = conn.CreateCommand();
            if (!created)
            {
                cmd.CommandText = File.ReadAllText(HostingEnvironment.MapPath("~/App_Data/schema.sql"));
                cmd.ExecuteNonQuery();
                created = true;
            }
            cmd.CommandText = sql;
            // values[0] binds @p0, values[1] binds @p1, and a statement without placeholders takes
            // no values.
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }
        public static DataTable ExecuteTable(string sql, params object[] values)
        {
            using (SqliteCommand cmd = Command(sql, values))
            using (cmd.Connection)
            {
                DataTable table = new DataTable();
                // Load reads every row before the connection is disposed, so the returned table
                // stays usable.
                table.Load(cmd.ExecuteReader());
                return table;
            }
        }
        public static void ExecuteNonQuery(string sql, params object[] values)
        {
            using (SqliteCommand cmd = Command(sql, values))
            using (cmd.Connection)
            {
                cmd.ExecuteNonQuery();
            }
        }
    }
}
