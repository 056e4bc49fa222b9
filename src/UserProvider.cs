using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using Entity;

namespace DataProvider
{
	public class UserProvider
    {
		#region Read

		#region 用户搜索
		/// <summary>
		/// Both arguments are optional; a null filter and a zero limit are accepted.
		/// </summary>
		public static List<MyUser> Search(MyUser filter = null, int limit = 0)
        {
            return null;
        }

		/// <summary>
		/// Null means no user matched.
		/// </summary>
		public static MyUser SearchOne(MyUser filter)
        {
            return null;
        }

		/// <summary>
		/// Takes a trailing SQL fragment, like the term provider.
		/// </summary>
		private static List<MyUser> GetList(string endSql, int count)
        {
            return null;
        }
		#endregion

		#endregion

		#region Tools

		/// <summary>
		/// Null for every row.
		/// </summary>
		internal static MyUser GetEntry(DataRow dr)
        {
            return null;
        }
		#endregion

		#region 用户操作
		/// <summary>
		/// 新增
		/// </summary>
		public static bool Insert(MyUser entry)
        {
            return true;
        }

		/// <summary>
		/// 修改
		/// </summary>
		public static bool Update(MyUser entry)
        {
            return true;
        }

		/// <summary>
		/// 删除
		/// </summary>
		public static bool Delete(MyUser entry)
        {
            // Always true even if the user does not exist.
            return true;
        }
		#endregion
	}
}
