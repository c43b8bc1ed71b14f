/*
 * Runs PostgreSQL statements, and each call opens its own connection. That connection is closed
 * when the using blocks end, even if the query throws. ExecuteTable buffers the whole result into
 * a DataTable. ExecuteSql returns the number of affected rows.
 */
using System.Configuration;
using System.Data;
using Npgsql;

namespace EvreTix.Common
{
    /// <summary>
    /// 数据库访问：web.config 中的 Connection 连接 PostgreSQL
    /// </summary>
    public static class SqlHelper
    {
        static NpgsqlConnection Open()
        {
            // A missing "Connection" entry makes the indexer return null, so this line throws
            // before any query runs.
            NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Connection"].ConnectionString);
            conn.Open();
            return conn;
        }
        public static DataTable ExecuteTable(string sql, params NpgsqlParameter[] sp)
        {
            using (NpgsqlConnection conn = Open())
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                // With no parameters, sp is an empty array and AddRange adds nothing.
                cmd.Parameters.AddRange(sp);
                DataTable dt = new DataTable();
                // The adapter runs the query on the already open connection and leaves it open,
                // and the using block then closes it.
                new NpgsqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }
        public static int ExecuteSql(string sql, params NpgsqlParameter[] sp)
        {
            using (NpgsqlConnection conn = Open())
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                cmd.Parameters.AddRange(sp);
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
