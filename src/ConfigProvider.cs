/*
 * Reads and writes key/value rows of t_config in the main database. Each property maps to one
 * fixed key. GetValue turns a missing row or a NULL value into null, and SetValue replaces the
 * whole row for its key.
 */
using System.Data.SQLite;

namespace DataProvider
{
    public class ConfigProvider
    {
        #region 自定义数据

        public static string DbVersion
        {
            get { return GetValue("__db_version"); }
        }

        /// <summary>
        /// The next number, kept under __next_no.
        /// </summary>
        public static string NextNo
        {
            get { return GetValue("__next_no"); }
            set { SetValue("__next_no", value); }
        }

        #endregion 自定义数据

        #region 基础方法

        private static string GetValue(string key)
        {
            object value = ProviderFactory.MainDBHelper.ExecuteScalar("SELECT `cvalue` FROM t_config WHERE `ckey` = @key;", new SQLiteParameter("@key", key));
            // ExecuteScalar already maps DBNull to null, so a missing key and a NULL value both
            // come back as null.
            return value == null ? null : value.ToString();
		}

		/// <summary>
		/// Replaces the key's row; true when written.
		/// </summary>
		private static bool SetValue(string key, string value)
        {
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("REPLACE INTO t_config (`ckey`, `cvalue`) VALUES (@key, @value);", new SQLiteParameter("@key", key), new SQLiteParameter("@value", value)) > 0;
        }

        #endregion
    }
}
