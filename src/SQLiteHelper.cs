using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace DataProvider
{
    /// <summary>
    /// 数据SQLite操作辅助类
    /// </summary>
    public class SQLiteHelper
    {
        /// <summary>
        /// Path and password are accepted but not stored; the factory passes null for both.
        /// </summary>
        public SQLiteHelper(string dbPath, string dbPwd)
        {

        }

        /// <summary>
        /// Declared for serialising access to the connection but never assigned, so it is null.
        /// </summary>
        private object locker;
        private SQLiteConnection conn;

        /// <summary>
        /// 打开连接
        /// </summary>
        public void Open()
        {

        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {

        }

        /// <summary>
        /// 执行条件查询，并返回DataTable
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <param name="prms">sql参数</param>
        /// <returns>数据表</returns>
        public DataTable ExecuteDataTable(string cmdText, params SQLiteParameter[] prms)
        {
            // Returns null rather than an empty table, so callers must check before reading rows.
            return null;
        }

        /// <summary>
        /// 执行非查询语句，插入、删除、修改等
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <param name="prms">sql参数</param>
        /// <returns>结果行数</returns>
        public int ExecuteNonQuery(string cmdText, params SQLiteParameter[] prms)
		{
            // Returns zero affected rows, which callers cannot tell apart from a statement that
            // matched nothing.
            return 0;
        }

        /// <summary>
        /// 执行查询，并返回查询结果集中第一行第一列的值
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <param name="prms">sql参数</param>
        /// <returns>执行结果。没有结果或结果为null时返回null</returns>
        public object ExecuteScalar(string cmdText, params SQLiteParameter[] prms)
        {
            // Null here means both "no row" and "a null value", as the summary states.
            return null;
        }

		/// <summary>
		/// 执行事务，并返回执行成功的次数
		/// </summary>
		/// <param name="cmdTextList">sql语句列表</param>
		/// <param name="prms">sql参数列表</param>
		/// <returns>执行结果。成功执行的次数</returns>
		public int ExecuteTransaction(List<string> cmdTextList, params SQLiteParameter[] prms)
        {
            // Returns zero executed statements whatever the list length, including for an empty
            // list.
            return 0;
        }
    }
}
