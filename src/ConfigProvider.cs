using System.Data.SQLite;

namespace DataProvider
{
    public class ConfigProvider
    {
        #region 自定义数据

        public static string DbVersion
        {
            // Always null, so version checks against it cannot succeed.
            get { return null; }
        }

        /// <summary>
        /// The setter discards the value and the getter always returns null.
        /// </summary>
        public static string NextNo
        {
            get { return null; }
            set { }
        }

        #endregion 自定义数据

        #region 基础方法

        private static string GetValue(string key)
        {
            return null;
		}

		/// <summary>
		/// Reports success without writing anything.
		/// </summary>
		private static bool SetValue(string key, string value)
        {
            return true;
        }

        #endregion
    }
}
