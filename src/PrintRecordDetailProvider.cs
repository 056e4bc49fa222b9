/*
 * Reads the line items of print records from t_print_record_detail; these lines are inserted and
 * deleted by PrintRecordProvider. Two GetList overloads turn either an entry-shaped filter or a
 * dedicated filter into a WHERE tail. They share a private query that orders by rowid and caps the
 * row count, and GetEntry maps each row into MyPrintRecordDetail.
 */
using System;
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

        public static MyPrintRecordDetail GetOne(MyPrintRecordDetail filter)
        {
            // A cap of 1 is used, and an empty result gives null.
            List<MyPrintRecordDetail> list = GetList(filter, 1);
            if (list.Count > 0)
                return list[0];
            return null;
        }

        public static List<MyPrintRecordDetail> GetList(MyPrintRecordDetail filter, int count = 0)
        {
            string where;
            List<SQLiteParameter> paras;
            ApplyFilter(filter, out where, out paras);
            // A filter with only RecordId set lists every line of one record.
            return GetList(where, paras, count);
        }

        public static List<MyPrintRecordDetail> GetList(MyPrintRecordDetailFilter filter, int count = 0)
        {
            string where;
            List<SQLiteParameter> paras;
            ApplyFilter(filter, out where, out paras);
            return GetList(where, paras, count);
        }

        private static List<MyPrintRecordDetail> GetList(string whereSql, List<SQLiteParameter> paras, int count)
        {
            // A count of 0 or less becomes -1, which SQLite reads as no limit.
            paras.Add(new SQLiteParameter("@count", count > 0 ? count : -1));
            // Rows are ordered by rowid rather than by a named column. The 1 = 1 condition lets
            // each where part begin with AND.
            DataTable dt = ProviderFactory.MainDBHelper.ExecuteDataTable("SELECT * FROM t_print_record_detail WHERE 1 = 1" + whereSql + " ORDER BY rowid LIMIT @count;", paras.ToArray());
            List<MyPrintRecordDetail> list = new List<MyPrintRecordDetail>();
            foreach (DataRow dr in dt.Rows)
                list.Add(GetEntry(dr));
            return list;
		}

        /// <summary>
        /// Public, unlike the internal row mappers of the other providers.
        /// </summary>
        public static MyPrintRecordDetail GetEntry(DataRow dr)
        {
            MyPrintRecordDetail entry = new MyPrintRecordDetail();
            entry.Id = dr["id"].ToString();
            entry.RecordId = dr["record_id"].ToString();
            entry.GoodsName = dr["goods_name"].ToString();
            entry.Unit = dr["unit"].ToString();
            // count and price are DECIMAL columns, and Convert.ToDecimal throws if either holds
            // NULL.
            entry.Count = Convert.ToDecimal(dr["count"]);
            entry.Price = Convert.ToDecimal(dr["price"]);
            return entry;
		}

        #endregion

        #region Filter
        private static void ApplyFilter(MyPrintRecordDetail filter, out string where, out List<SQLiteParameter> paras)
        {
            where = "";
            paras = new List<SQLiteParameter>();
            // A null filter adds no condition and lists every line.
            if (filter == null)
                return;
            if (!string.IsNullOrEmpty(filter.Id))
            {
                where += " AND `id` = @id";
                paras.Add(new SQLiteParameter("@id", filter.Id));
            }
            // record_id holds the id of the owning row in t_print_record, as set by
            // PrintRecordProvider.Save.
            if (!string.IsNullOrEmpty(filter.RecordId))
            {
                where += " AND `record_id` = @record_id";
                paras.Add(new SQLiteParameter("@record_id", filter.RecordId));
            }
        }

        /// <summary>
        /// GoodsName matches a part of the line's goods name.
        /// </summary>
        private static void ApplyFilter(MyPrintRecordDetailFilter filter, out string where, out List<SQLiteParameter> paras)
        {
            where = "";
            paras = new List<SQLiteParameter>();
            if (filter != null && !string.IsNullOrEmpty(filter.GoodsName))
            {
                where += " AND `goods_name` LIKE @goods_name";
                // The value is wrapped in %, so "pen" matches any goods name containing "pen".
                paras.Add(new SQLiteParameter("@goods_name", "%" + filter.GoodsName + "%"));
            }
        }
        #endregion
    }
}
