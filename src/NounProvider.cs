/*
 * Stores short names grouped under a category in t_noun of the main database. Search builds a
 * WHERE tail from the filter and passes it to GetList, which orders by name, caps the row count
 * and maps rows through GetEntry. GetCates returns the category strings defined here. Insert,
 * Update and Delete bind fields through GetParameters or the Id alone.
 */
using System;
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
		/// A row's cate is compared as stored text, so it must equal one of these strings exactly
		/// for a Cate filter in Search to find it.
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
		/// Count of zero is the default; Cate matches exactly and Name a part of, each when not empty.
		/// </summary>
		public static List<MyNoun> Search(MyNoun filter, int count = 0)
        {
            string endSql = "";
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            // A null filter, or one with both fields empty, leaves endSql empty and lists every
            // noun.
            if (filter != null && !string.IsNullOrEmpty(filter.Cate))
            {
                endSql += " AND `cate` = @cate";
                paras.Add(new SQLiteParameter("@cate", filter.Cate));
            }
            if (filter != null && !string.IsNullOrEmpty(filter.Name))
            {
                endSql += " AND `name` LIKE @name";
                // For example, a Name of "a" becomes "%a%" and matches any name that contains "a".
                paras.Add(new SQLiteParameter("@name", "%" + filter.Name + "%"));
            }
            return GetList(endSql, count, paras.ToArray());
        }

		/// <summary>
		/// Takes a trailing SQL fragment together with its parameters; by name.
		/// </summary>
		private static List<MyNoun> GetList(string endSql, int count, params SQLiteParameter[] paras)
        {
            // Copies the caller's parameters and appends @count. A count of 0 becomes -1, which
            // SQLite reads as no limit.
            List<SQLiteParameter> all = new List<SQLiteParameter>(paras) { new SQLiteParameter("@count", count > 0 ? count : -1) };
            // endSql begins with " AND ", which the 1 = 1 condition makes valid.
            DataTable dt = ProviderFactory.MainDBHelper.ExecuteDataTable("SELECT * FROM t_noun WHERE 1 = 1" + endSql + " ORDER BY `name` LIMIT @count;", all.ToArray());
            List<MyNoun> list = new List<MyNoun>();
            foreach (DataRow dr in dt.Rows)
                list.Add(GetEntry(dr));
            return list;
        }
		#endregion

		#endregion

		#region Tools
		/// <summary>
		/// The category constants above, in their order.
		/// </summary>
		public static List<string> GetCates()
        {
            // A new list is built on each call, so a caller may change it without affecting later
            // calls.
            return new List<string> { CATE_CUSTOMER, CATE_UNIT, CATE_REMARK, CATE_PAYTYPE, CATE_PEOPLE };
        }

		internal static MyNoun GetEntry(DataRow dr)
        {
            MyNoun entry = new MyNoun();
            entry.Id = dr["id"].ToString();
            entry.Cate = dr["cate"].ToString();
            entry.Name = dr["name"].ToString();
            return entry;
        }

		private static SQLiteParameter[] GetParameters(MyNoun entry)
        {
            return new SQLiteParameter[] { new SQLiteParameter("@id", entry.Id), new SQLiteParameter("@cate", entry.Cate), new SQLiteParameter("@name", entry.Name) };
        }
		#endregion

		#region 名词操作
		/// <summary>
		/// 新增
		/// </summary>
		public static bool Insert(MyNoun entry)
        {
            // An empty Id is replaced by a new GUID, written back into entry.
            if (string.IsNullOrEmpty(entry.Id))
                entry.Id = Guid.NewGuid().ToString();
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("INSERT INTO t_noun (`id`, `cate`, `name`) VALUES (@id, @cate, @name);", GetParameters(entry)) > 0;
        }

		/// <summary>
		/// 修改
		/// </summary>
		public static bool Update(MyNoun entry)
        {
            // Both cate and name are overwritten on the row with this Id; the result is false when
            // no row has it.
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("UPDATE t_noun SET `cate` = @cate, `name` = @name WHERE `id` = @id;", GetParameters(entry)) > 0;
        }

		/// <summary>
		/// 删除
		/// </summary>
		public static bool Delete(MyNoun entry)
        {
            // Only entry.Id is read. The result is false when no row had it.
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("DELETE FROM t_noun WHERE `id` = @id;", new SQLiteParameter("@id", entry.Id)) > 0;
        }
		#endregion
	}
}
