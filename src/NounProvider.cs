using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using Entity;

namespace DataProvider
{
	public class NounProvider
    {
		#region 类别名
		/// <summary>
		/// Category names are stored as text, so renaming a constant would orphan existing terms
		/// under the old name.
		/// </summary>
		public static string CATE_CUSTOMER = @"客户";
		public static string CATE_UNIT = @"单位";
		public static string CATE_REMARK = @"备注";

		public static string CATE_PAYTYPE = @"付款方式";
		public static string CATE_PEOPLE = @"交接人";
		#endregion

		#region Read

		#region 名词搜索
		/// <summary>
		/// Count of zero is the default; the stub returns null for any filter.
		/// </summary>
		public static List<MyNoun> Search(MyNoun filter, int count = 0)
        {
            return null;
        }

		/// <summary>
		/// Takes a trailing SQL fragment rather than parameters, unlike the other providers.
		/// </summary>
		private static List<MyNoun> GetList(string endSql, int count)
        {
            return null;
        }
		#endregion

		#endregion

		#region Tools
		/// <summary>
		/// Null rather than the category constants above.
		/// </summary>
		public static List<string> GetCates()
        {
            return null;
        }

		internal static MyNoun GetEntry(DataRow dr)
        {
            return null;
        }
		#endregion

		#region 名词操作
		/// <summary>
		/// 新增
		/// </summary>
		public static bool Insert(MyNoun entry)
        {
            return true;
        }

		/// <summary>
		/// 修改
		/// </summary>
		public static bool Update(MyNoun entry)
        {
            return true;
        }

		/// <summary>
		/// 删除
		/// </summary>
		public static bool Delete(MyNoun entry)
        {
            // Deletes by entry rather than by id, unlike the goods and paper providers.
            return true;
        }
		#endregion
	}
}
