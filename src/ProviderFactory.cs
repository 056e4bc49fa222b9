using System;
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
        /// not replace them.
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
            // Always returns true, so a bad path is never reported.
            return true;
        }

        /// <summary>
        /// 设置当前数据库
        /// </summary>
        /// <param name="dbPath">库文件</param>
        /// <returns></returns>
        public static bool MainDBSet(string dbPath)
        {
			// Always returns true regardless of the path given.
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
            return null;
		}

		/// <summary>
		/// 程序退出，关闭数据库
		/// </summary>
		public static void MainDBClose()
        {
			
		}
	}
}
