using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using Entity;

namespace DataProvider
{
    /// <summary>
    /// 纸卷设置
    /// </summary>
    public class PaperProvider
    {
        #region Read

        /// <summary>
        /// Null means no paper matched the filter.
        /// </summary>
        public static MyPaper GetOne(MyPaper filter)
        {
            return null;
        }

        /// <summary>
        /// Count defaults to zero; the stub returns null rather than a list.
        /// </summary>
        public static List<MyPaper> GetList(MyPaper filter, int count = 0)
        {
            return null;
        }

        /// <summary>
        /// Both out values are null, so callers must not append to the parameter list.
        /// </summary>
        private static void ApplyFilter(MyPaper filter, out string where, out List<SQLiteParameter> paras)
        {
			where = null;
			paras = null;
        }

        private static List<MyPaper> GetList(string where, List<SQLiteParameter> paras, int count)
        {
            return null;
        }

        internal static MyPaper GetEntryFromRow(DataRow dr)
        {
            return null;
        }

        #endregion

        #region Create, Update, Delete

        /// <summary>
        /// Always true, so duplicate or invalid entries are never rejected here.
        /// </summary>
        public static bool Insert(MyPaper entry)
        {
            return true;
        }

        /// <summary>
        /// 更新纸卷信息
        /// </summary>
        public static bool Update(MyPaper entry)
        {
            return true;
        }

        /// <summary>
        /// Always true even when no paper has this id.
        /// </summary>
        public static bool Delete(string id)
        {
            return true;
        }
        #endregion

    }
}
