using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SQLite;

namespace DataProvider
{
    /// <summary>
    /// 数据操作工厂
    /// </summary>
    public class ProviderFactory
	{
        /// <summary>
        /// Both helpers are built at type load with null path and password; the setters below do
        /// replace them.
        /// </summary>
        internal static SQLiteHelper ConfigDBHelper = new SQLiteHelper(null, null);
        internal static SQLiteHelper MainDBHelper = new SQLiteHelper(null, null);

        /// <summary>
        /// 设置默认配置库
        /// </summary>
        /// <param name="dbPath">库文件</param>
        /// <returns></returns>
        public static bool ConfigDBSet(string dbPath)
        {
            return SetDB(ref ConfigDBHelper, dbPath);
        }

        /// <summary>
        /// 设置当前数据库
        /// </summary>
        /// <param name="dbPath">库文件</param>
        /// <returns></returns>
        public static bool MainDBSet(string dbPath)
        {
			return SetDB(ref MainDBHelper, dbPath);
        }

        /// <summary>
        /// Opens or makes the file; false leaves the helper as it was.
        /// </summary>
        private static bool SetDB(ref SQLiteHelper helper, string dbPath)
        {
            if (string.IsNullOrEmpty(dbPath))
                return false;
            SQLiteHelper db = new SQLiteHelper(dbPath, SQLScript.DBPASSWORD);
            try
            {
                if (File.Exists(dbPath))
                    db.ExecuteScalar("SELECT COUNT(*) FROM t_config;");
                else
                    db.ExecuteNonQuery(SQLScript.ConfigDatabaseCreate);
            }
            catch
            {
                db.Close();
                return false;
            }
            helper.Close();
            helper = db;
            return true;
        }

        /// <summary>
        /// 打印库是否需要升级
        /// </summary>
        /// <param name="current"></param>
        /// <returns></returns>
        public static string MainDBUpdate(Version current)
        {
            // Null means no upgrade script is available for the given version.
            string sql = SQLScript.GetUpdateSql(current);
            if (sql == null)
                return null;
            MainDBHelper.ExecuteTransaction(new List<string> { sql });
            return sql;
		}

		/// <summary>
		/// 程序退出，关闭数据库
		/// </summary>
		public static void MainDBClose()
        {
			MainDBHelper.Close();
		}
	}
}
