/*
 * Runs parameterised SQL against the site's SQLite file and maps the results to DataTables or
 * model objects. Every public method opens its own connection through Command and closes it when
 * its using block ends, so no connection is shared between calls. Get and Insert pair column names
 * with model property names by reflection; Table, Execute and Scalar serve the BLL classes
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Web.Configuration;
using System.Data;
using System.Reflection;
using System.Web.Hosting;
using Mono.Data.Sqlite;

namespace EvreTix.BLL
{
    /// <summary>
    /// 站点的 SQLite 数据库；SQL 里的 @0、@1… 依次取 args 的值
    /// </summary>
    public static class SqlHelper
    {
        private static SqliteCommand Command(SqliteConnection conn, string sql, object[] args)
        {
            // When the EVRETIX_DB environment variable is set it wins over the DbPath app setting,
            // which is a virtual path mapped to a disk path.
            string path = Environment.GetEnvironmentVariable("EVRETIX_DB") ?? HostingEnvironment.MapPath(WebConfigurationManager.AppSettings["DbPath"]);
            conn.ConnectionString = "Data Source=" + path;
            conn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("@" + i, args[i]);
            return cmd;
        }

        public static DataTable Table(string sql, params object[] args)
        {
            using (SqliteConnection conn = new SqliteConnection())
            {
                DataTable dt = new DataTable();
                new SqliteDataAdapter(Command(conn, sql, args)).Fill(dt);
                return dt;
            }
        }

        public static int Execute(string sql, params object[] args)
        {
            using (SqliteConnection conn = new SqliteConnection())
                return Command(conn, sql, args).ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (SqliteConnection conn = new SqliteConnection())
                return Command(conn, sql, args).ExecuteScalar();
        }

        /// <summary>
        /// 第一行按同名列填入模型；没有行时返回空模型
        /// </summary>
        public static T Get<T>(string sql, params object[] args) where T : new()
        {
            T model = new T();
            DataTable dt = Table(sql, args);
            // Properties with no matching column, or with a NULL value, keep their defaults;
            // Convert.ChangeType turns the stored value into the property's type.
            if (dt.Rows.Count > 0)
                foreach (PropertyInfo p in typeof(T).GetProperties())
                    if (dt.Columns.Contains(p.Name) && dt.Rows[0][p.Name] != DBNull.Value)
                        p.SetValue(model, Convert.ChangeType(dt.Rows[0][p.Name], p.PropertyType), null);
            return model;
        }

        /// <summary>
        /// 按模型的属性插入一行（ID 由数据库生成，未设的时间记为当前时间），返回新行的 ID
        /// </summary>
        public static int Insert(string table, object model)
        {
            List<string> cols = new List<string>(), names = new List<string>();
            List<object> vals = new List<object>();
            foreach (PropertyInfo p in model.GetType().GetProperties())
            {
                object v = p.GetValue(model, null);
                // Only the property named ID is skipped so the database assigns it; others such as
                // UserID are inserted.
                if (p.Name == "ID") continue;
                if (v is DateTime && (DateTime)v == DateTime.MinValue) v = DateTime.Now;
                names.Add("@" + vals.Count);
                cols.Add(p.Name);
                vals.Add(v);
            }
            // For M_CompleteHistory this lists its seven properties as columns, bound to @0
            // through @6.
            string sql = "INSERT INTO " + table + " (" + string.Join(",", cols) + ") VALUES (" + string.Join(",", names) + "); SELECT last_insert_rowid();";
            // last_insert_rowid runs on the same connection, so it reports the row just inserted.
            return Convert.ToInt32(Scalar(sql, vals.ToArray()));
        }
    }
}
