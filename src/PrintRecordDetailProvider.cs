using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using Entity;

namespace DataProvider
{
    /// <summary>
    /// 订单设置
    /// </summary>
    public class PrintRecordDetailProvider
    {
        #region Read

        /// <summary>
        /// Null means no detail line matched.
        /// </summary>
        public static MyPrintRecordDetail GetOne(MyPrintRecordDetail filter)
        {
            return null;
        }

        public static List<MyPrintRecordDetail> GetList(MyPrintRecordDetail filter, int count = 0)
        {
            return null;
        }

        /// <summary>
        /// Overload for the dedicated detail filter type.
        /// </summary>
        public static List<MyPrintRecordDetail> GetList(MyPrintRecordDetailFilter filter, int count = 0)
        {
            return null;
        }

        private static List<MyPrintRecordDetail> GetList(string whereSql, List<SQLiteParameter> paras, int count)
        {
            return null;
		}

        /// <summary>
        /// Public, unlike the internal row mappers of the other providers; returns null for every
        /// row.
        /// </summary>
        public static MyPrintRecordDetail GetEntry(DataRow dr)
        {
            return null;
		}

        #endregion

        #region Filter
        private static void ApplyFilter(MyPrintRecordDetail filter, out string where, out List<SQLiteParameter> paras)
        {
            where = null;
            paras = null;
        }

        /// <summary>
        /// Outputs are null, so callers must handle a missing where clause and parameter list.
        /// </summary>
        private static void ApplyFilter(MyPrintRecordDetailFilter filter, out string where, out List<SQLiteParameter> paras)
        {
            where = null;
            paras = null;
        }
        #endregion
    }
}
