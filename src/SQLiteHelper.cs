/*
 * Wraps one SQLite connection to one database file, opening it lazily and sharing it across all
 * calls. Each Execute method takes the lock, builds a command through CreateCommand, which opens
 * the connection if needed and attaches parameters, and disposes the command afterwards.
 * ExecuteTransaction runs a list of statements with one shared parameter set and either commits
 * them all or rolls back and returns 0. Close disposes the connection, and the next call opens a
 * new one.
 */
using System;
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
        /// Keeps the path and the password; the connection is made on first use.
        /// </summary>
        public SQLiteHelper(string dbPath, string dbPwd)
        {
            this.dbPath = dbPath;
            this.dbPwd = dbPwd;
            locker = new object();
        }

        private string dbPath;
        private string dbPwd;

        /// <summary>
        /// Serialises access to the connection.
        /// </summary>
        private object locker;
        private SQLiteConnection conn;

        /// <summary>
        /// 打开连接
        /// </summary>
        public void Open()
        {
            // The connection is rebuilt from the stored path and password whenever Close has set
            // conn to null.
            if (conn == null)
            {
                SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
                builder.DataSource = dbPath;
                // No Password key is set when dbPwd is null or empty, as with the helpers
                // ProviderFactory builds at type load.
                if (!string.IsNullOrEmpty(dbPwd))
                    builder.Password = dbPwd;
                conn = new SQLiteConnection(builder.ToString());
            }
            // Reopens a connection object that exists but is closed.
            if (conn.State != ConnectionState.Open)
                conn.Open();
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {
            lock (locker)
            {
                if (conn != null)
                {
                    conn.Dispose();
                    conn = null;
                }
            }
        }

        private SQLiteCommand CreateCommand(string cmdText, SQLiteParameter[] prms)
        {
            // Every caller already holds the lock, so opening the connection and creating the
            // command happen under it.
            Open();
            SQLiteCommand cmd = conn.CreateCommand();
            cmd.CommandText = cmdText;
            // A null prms adds nothing, so a statement without placeholders needs no array.
            if (prms != null)
                cmd.Parameters.AddRange(prms);
            return cmd;
        }

        /// <summary>
        /// 执行条件查询，并返回DataTable
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <param name="prms">sql参数</param>
        /// <returns>数据表</returns>
        public DataTable ExecuteDataTable(string cmdText, params SQLiteParameter[] prms)
        {
            lock (locker)
            {
                using (SQLiteCommand cmd = CreateCommand(cmdText, prms))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    DataTable table = new DataTable();
                    // Fill reads every row into memory, so the table stays usable after the
                    // command is disposed.
                    adapter.Fill(table);
                    return table;
                }
            }
        }

        /// <summary>
        /// 执行非查询语句，插入、删除、修改等
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <param name="prms">sql参数</param>
        /// <returns>结果行数</returns>
        public int ExecuteNonQuery(string cmdText, params SQLiteParameter[] prms)
		{
            lock (locker)
            {
                using (SQLiteCommand cmd = CreateCommand(cmdText, prms))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 执行查询，并返回查询结果集中第一行第一列的值
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <param name="prms">sql参数</param>
        /// <returns>执行结果。没有结果或结果为null时返回null</returns>
        public object ExecuteScalar(string cmdText, params SQLiteParameter[] prms)
        {
            lock (locker)
            {
                using (SQLiteCommand cmd = CreateCommand(cmdText, prms))
                {
                    object value = cmd.ExecuteScalar();
                    // Both a NULL value and a query with no rows reach callers as null.
                    return value == DBNull.Value ? null : value;
                }
            }
        }

		/// <summary>
		/// 执行事务，并返回执行成功的次数
		/// </summary>
		/// <param name="cmdTextList">sql语句列表</param>
		/// <param name="prms">sql参数列表</param>
		/// <returns>执行结果。成功执行的次数</returns>
		public int ExecuteTransaction(List<string> cmdTextList, params SQLiteParameter[] prms)
        {
            lock (locker)
            {
                // Opens before BeginTransaction, because conn is null until first use and again
                // after Close.
                Open();
                SQLiteTransaction tran = conn.BeginTransaction();
                try
                {
                    int count = 0;
                    foreach (string cmdText in cmdTextList)
                    {
                        // Every statement receives the same full parameter array.
                        using (SQLiteCommand cmd = CreateCommand(cmdText, prms))
                        {
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();
                        }
                        // count reaches the list length only if no statement threw.
                        count++;
                    }
                    tran.Commit();
                    return count;
                }
                catch
                {
                    tran.Rollback();
                    // A result of 0 signals failure, and callers compare the result with the
                    // statement count. An empty list also returns 0, which equals its count.
                    return 0;
                }
            }
        }
    }
}
