using System.Collections.Generic;
using System.Data.SQLite;

namespace DataProvider
{
    /// <summary>
    /// 数据操作基础类
    /// </summary>
    public class BaseProvider
    {
        #region 常用sql

        /// <summary>
        /// Clears every print record; the detail table is cleared by its own statement, so both are
        /// needed to empty the history.
        /// </summary>
        protected static string sql_clear_PrintRecord = @"DELETE FROM t_print_record ;";
        protected static string sql_clear_PrintRecordDetail = @"DELETE FROM t_print_record_detail ;";
        /// <summary>
        /// Removes only the stored next number key, leaving the rest of the config table intact.
        /// </summary>
        protected static string sql_clear_No = @"DELETE FROM t_config WHERE `ckey` = '__next_no';";

        #endregion

        /// <summary>
        /// Empties the print history and forgets the next number in one transaction; true when all ran.
        /// </summary>
        public static bool Init()
        {
            List<string> sqlList = new List<string> { sql_clear_PrintRecord, sql_clear_PrintRecordDetail, sql_clear_No };
            return ProviderFactory.MainDBHelper.ExecuteTransaction(sqlList) == sqlList.Count;
        }
    }
}
