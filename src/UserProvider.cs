/*
 * Reads and writes users in t_user of the main database. Search builds a WHERE tail from whichever
 * of Id, Name and Pwd are set, all matched exactly, and passes it to GetList, which orders by name
 * and caps the row count; SearchOne keeps the first match. Insert, Update and Delete bind fields
 * through GetParameters or the Id alone.
 */
using System;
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
		/// With no filter and no limit, every user is listed. A filter with both Name and Pwd set
		/// lists only users holding both values.
		/// </summary>
		public static List<MyUser> Search(MyUser filter = null, int limit = 0)
        {
            string endSql = "";
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            if (filter != null && !string.IsNullOrEmpty(filter.Id))
            {
                endSql += " AND `id` = @id";
                paras.Add(new SQLiteParameter("@id", filter.Id));
            }
            if (filter != null && !string.IsNullOrEmpty(filter.Name))
            {
                endSql += " AND `name` = @name";
                paras.Add(new SQLiteParameter("@name", filter.Name));
            }
            if (filter != null && !string.IsNullOrEmpty(filter.Pwd))
            {
                endSql += " AND `pwd` = @pwd";
                paras.Add(new SQLiteParameter("@pwd", filter.Pwd));
            }
            return GetList(endSql, limit, paras.ToArray());
        }

		public static MyUser SearchOne(MyUser filter)
        {
            // A cap of 1 is used, and null is returned when none match.
            List<MyUser> list = Search(filter, 1);
            if (list.Count > 0)
                return list[0];
            return null;
        }

		private static List<MyUser> GetList(string endSql, int count, params SQLiteParameter[] paras)
        {
            // A count of 0 or less becomes -1, which SQLite reads as no limit.
            List<SQLiteParameter> all = new List<SQLiteParameter>(paras) { new SQLiteParameter("@count", count > 0 ? count : -1) };
            // endSql begins with " AND ", which the 1 = 1 condition makes valid.
            DataTable dt = ProviderFactory.MainDBHelper.ExecuteDataTable("SELECT * FROM t_user WHERE 1 = 1" + endSql + " ORDER BY `name` LIMIT @count;", all.ToArray());
            List<MyUser> list = new List<MyUser>();
            foreach (DataRow dr in dt.Rows)
                list.Add(GetEntry(dr));
            return list;
        }
		#endregion

		#endregion

		#region Tools

		internal static MyUser GetEntry(DataRow dr)
        {
            MyUser entry = new MyUser();
            entry.Id = dr["id"].ToString();
            entry.Name = dr["name"].ToString();
            entry.Pwd = dr["pwd"].ToString();
            return entry;
        }

		private static SQLiteParameter[] GetParameters(MyUser entry)
        {
            return new SQLiteParameter[] { new SQLiteParameter("@id", entry.Id), new SQLiteParameter("@name", entry.Name), new SQLiteParameter("@pwd", entry.Pwd) };
        }
		#endregion

		#region 用户操作
		/// <summary>
		/// 新增
		/// </summary>
		public static bool Insert(MyUser entry)
        {
            // An empty Id is replaced by a new GUID, written back into entry.
            if (string.IsNullOrEmpty(entry.Id))
                entry.Id = Guid.NewGuid().ToString();
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("INSERT INTO t_user (`id`, `name`, `pwd`) VALUES (@id, @name, @pwd);", GetParameters(entry)) > 0;
        }

		/// <summary>
		/// 修改
		/// </summary>
		public static bool Update(MyUser entry)
        {
            // Rewrites name and pwd of the row with this Id; the result is false when no row has
            // it.
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("UPDATE t_user SET `name` = @name, `pwd` = @pwd WHERE `id` = @id;", GetParameters(entry)) > 0;
        }

		/// <summary>
		/// 删除
		/// </summary>
		public static bool Delete(MyUser entry)
        {
            // Only entry.Id is read. The result is false when no row had it.
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("DELETE FROM t_user WHERE `id` = @id;", new SQLiteParameter("@id", entry.Id)) > 0;
        }
		#endregion
	}
}
