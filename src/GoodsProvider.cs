/*
 * Loads and stores goods rows of t_goods in the main database. Both public GetList overloads turn
 * their filter into a WHERE tail and its parameters through an ApplyFilter overload. They then
 * share one private query that orders by name and caps the row count, and GetOne is that list
 * capped at one. Rows become MyGoods through GetEntryFromRow. Writes bind all four columns through
 * GetParameters, so its parameter names must match each statement.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using Entity;

namespace DataProvider
{
    /// <summary>
    /// 货物设置
    /// </summary>
    public class GoodsProvider
    {
        #region Read

        /// <summary>
        /// The number of goods stored.
        /// </summary>
        public static int GetCount()
        {
            // ExecuteScalar returns a boxed integer for COUNT(*), and Convert.ToInt32 turns it
            // into an int.
            return Convert.ToInt32(ProviderFactory.MainDBHelper.ExecuteScalar("SELECT COUNT(*) FROM t_goods;"));
        }

        public static MyGoods GetOne(MyGoods filter)
        {
            // An empty list gives null. A null filter adds no condition, so it yields the first
            // goods by name.
            List<MyGoods> list = GetList(filter, 1);
            if (list.Count > 0)
                return list[0];
            return null;
        }

        public static List<MyGoods> GetList(MyGoods filter, int count = 0)
        {
            string where;
            List<SQLiteParameter> paras;
            ApplyFilter(filter, out where, out paras);
            return GetList(where, paras, count);
        }

        public static List<MyGoods> GetList(MyGoodsFilter filter, int count = 0)
        {
            string where;
            List<SQLiteParameter> paras;
            ApplyFilter(filter, out where, out paras);
            return GetList(where, paras, count);
        }

        /// <summary>
        /// Id and Name match exactly and are joined with AND. Empty fields are skipped, so a null
        /// or empty filter leaves where empty and selects every row.
        /// </summary>
        private static void ApplyFilter(MyGoods filter, out string where, out List<SQLiteParameter> paras)
        {
			where = "";
			paras = new List<SQLiteParameter>();
            if (filter == null)
                return;
            if (!string.IsNullOrEmpty(filter.Id))
            {
                where += " AND `id` = @id";
                paras.Add(new SQLiteParameter("@id", filter.Id));
            }
            if (!string.IsNullOrEmpty(filter.Name))
            {
                where += " AND `name` = @name";
                paras.Add(new SQLiteParameter("@name", filter.Name));
            }
        }

        /// <summary>
        /// Name matches a part of the goods' name.
        /// </summary>
        private static void ApplyFilter(MyGoodsFilter filter, out string where, out List<SQLiteParameter> paras)
        {
			where = "";
			paras = new List<SQLiteParameter>();
            if (filter != null && !string.IsNullOrEmpty(filter.Name))
            {
                where += " AND `name` LIKE @name";
                // The value is wrapped in %, so a Name of "ap" matches any name containing "ap".
                paras.Add(new SQLiteParameter("@name", "%" + filter.Name + "%"));
            }
        }

        /// <summary>
        /// Shared by both public list overloads; by name, empty when nothing matches.
        /// </summary>
        private static List<MyGoods> GetList(string where, List<SQLiteParameter> paras, int count)
        {
            // LIMIT -1 means no limit in SQLite, so a count of 0 or less returns every match; a
            // count of 5 becomes LIMIT 5.
            paras.Add(new SQLiteParameter("@count", count > 0 ? count : -1));
            // Each where part starts with " AND ", which is why the base condition 1 = 1 is
            // needed. Only placeholders are joined into the text; the values travel as parameters.
            DataTable dt = ProviderFactory.MainDBHelper.ExecuteDataTable("SELECT * FROM t_goods WHERE 1 = 1" + where + " ORDER BY `name` LIMIT @count;", paras.ToArray());
            List<MyGoods> list = new List<MyGoods>();
            foreach (DataRow dr in dt.Rows)
                list.Add(GetEntryFromRow(dr));
            return list;
        }

        internal static MyGoods GetEntryFromRow(DataRow dr)
        {
            MyGoods entry = new MyGoods();
            entry.Id = dr["id"].ToString();
            entry.Name = dr["name"].ToString();
            entry.Unit = dr["unit"].ToString();
            // price is a DECIMAL column, and Convert.ToDecimal throws if it holds NULL.
            entry.Price = Convert.ToDecimal(dr["price"]);
            return entry;
        }

        #endregion

        #region Create, Update, Delete

        /// <summary>
        /// 新增
        /// </summary>
        public static bool Insert(MyGoods entry)
        {
            // An Id set by the caller is kept. Otherwise a new GUID is written back into entry, so
            // the caller sees the stored id.
            if (string.IsNullOrEmpty(entry.Id))
                entry.Id = Guid.NewGuid().ToString();
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("INSERT INTO t_goods (`id`, `name`, `unit`, `price`) VALUES (@id, @name, @unit, @price);", GetParameters(entry)) > 0;
        }

        /// <summary>
        /// 更新产品信息
        /// </summary>
        public static bool Update(MyGoods entry)
        {
            // The row is found by Id alone, and the result is false when no row has it.
            // GetParameters binds @id together with the other three columns.
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("UPDATE t_goods SET `name` = @name, `unit` = @unit, `price` = @price WHERE `id` = @id;", GetParameters(entry)) > 0;
        }

        /// <summary>
        /// False for an unknown id.
        /// </summary>
        public static bool Delete(string id)
        {
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("DELETE FROM t_goods WHERE `id` = @id;", new SQLiteParameter("@id", id)) > 0;
        }

        private static SQLiteParameter[] GetParameters(MyGoods entry)
        {
            // These names must match the placeholders in both the INSERT and the UPDATE.
            return new SQLiteParameter[] { new SQLiteParameter("@id", entry.Id), new SQLiteParameter("@name", entry.Name), new SQLiteParameter("@unit", entry.Unit), new SQLiteParameter("@price", entry.Price) };
        }

        #endregion
    }
}
