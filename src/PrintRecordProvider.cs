/*
 * Keeps print records in t_print_record together with their line items in t_print_record_detail.
 * Reads go through an ApplyFilter overload that builds a WHERE tail, then through a private
 * GetList ordered by print time, newest first. Insert, Update and Delete each write the record and
 * its lines in one transaction on the main database. Save gathers the statements and one shared
 * parameter list, and success means the transaction ran every statement. Update and Delete first
 * check through Exists that the Id is stored.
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
    public class PrintRecordProvider
    {
        #region Read

        /// <summary>
        /// The number of print records stored.
        /// </summary>
        public static int GetCount()
        {
            // ExecuteScalar returns a boxed integer for COUNT(*), and Convert.ToInt32 turns it
            // into an int.
            return Convert.ToInt32(ProviderFactory.MainDBHelper.ExecuteScalar("SELECT COUNT(*) FROM t_print_record;"));
        }

        public static MyPrintRecord GetOne(MyPrintRecord filter)
        {
            // Returns the newest matching record by print_time, or null when none match.
            List<MyPrintRecord> list = GetList(filter, 1);
            if (list.Count > 0)
                return list[0];
            return null;
        }

        public static List<MyPrintRecord> GetList(MyPrintRecord filter, int count = 0)
        {
            string where;
            List<SQLiteParameter> paras;
            ApplyFilter(filter, out where, out paras);
            return GetList(where, paras, count);
        }

        /// <summary>
        /// Overload for the dedicated record filter type.
        /// </summary>
        public static List<MyPrintRecord> GetList(MyPrintRecordFilter filter, int count = 0)
        {
            string where;
            List<SQLiteParameter> paras;
            ApplyFilter(filter, out where, out paras);
            return GetList(where, paras, count);
        }

        private static void ApplyFilter(MyPrintRecord filter, out string where, out List<SQLiteParameter> paras)
        {
            where = "";
            paras = new List<SQLiteParameter>();
            if (filter == null)
                return;
            // Id and No match exactly and are joined with AND; a null or empty filter lists all
            // records.
            if (!string.IsNullOrEmpty(filter.Id))
            {
                where += " AND `id` = @id";
                paras.Add(new SQLiteParameter("@id", filter.Id));
            }
            if (!string.IsNullOrEmpty(filter.No))
            {
                where += " AND `no` = @no";
                paras.Add(new SQLiteParameter("@no", filter.No));
            }
        }

        private static void ApplyFilter(MyPrintRecordFilter filter, out string where, out List<SQLiteParameter> paras)
        {
            where = "";
            paras = new List<SQLiteParameter>();
            if (filter == null)
                return;
            // Customer matches any part of the stored value. Begin and End bound print_time
            // inclusively, each only when it has a value, so setting only Begin keeps every record
            // from that instant on.
            if (!string.IsNullOrEmpty(filter.Customer))
            {
                where += " AND `customer` LIKE @customer";
                paras.Add(new SQLiteParameter("@customer", "%" + filter.Customer + "%"));
            }
            if (filter.Begin.HasValue)
            {
                where += " AND `print_time` >= @begin";
                paras.Add(new SQLiteParameter("@begin", filter.Begin.Value));
            }
            if (filter.End.HasValue)
            {
                where += " AND `print_time` <= @end";
                paras.Add(new SQLiteParameter("@end", filter.End.Value));
            }
        }

        private static List<MyPrintRecord> GetList(string where, List<SQLiteParameter> paras, int count)
        {
            // A count of 0 or less becomes -1, which SQLite reads as no limit.
            paras.Add(new SQLiteParameter("@count", count > 0 ? count : -1));
            // Rows come newest first. The 1 = 1 condition lets each where part begin with AND.
            DataTable dt = ProviderFactory.MainDBHelper.ExecuteDataTable("SELECT * FROM t_print_record WHERE 1 = 1" + where + " ORDER BY `print_time` DESC LIMIT @count;", paras.ToArray());
            List<MyPrintRecord> list = new List<MyPrintRecord>();
            foreach (DataRow dr in dt.Rows)
                list.Add(GetEntryFromRow(dr));
            return list;
        }

        internal static MyPrintRecord GetEntryFromRow(DataRow dr)
        {
            MyPrintRecord entry = new MyPrintRecord();
            entry.Id = dr["id"].ToString();
            entry.No = dr["no"].ToString();
            entry.Customer = dr["customer"].ToString();
            entry.Remark = dr["remark"].ToString();
            // print_time is a DATETIME column, and Convert.ToDateTime throws if it holds NULL.
            entry.PrintTime = Convert.ToDateTime(dr["print_time"]);
            return entry;
        }

        #endregion

        #region Create, Update, Delete

        /// <summary>
        /// 插入订单
        /// </summary>
        public static bool Insert(MyPrintRecord order, List<MyPrintRecordDetail> orderDetails)
        {
            // The Id must be set before Save runs, because Save copies it into the RecordId of
            // every detail line.
            if (string.IsNullOrEmpty(order.Id))
                order.Id = Guid.NewGuid().ToString();
            return Save(order, orderDetails, "INSERT INTO t_print_record (`id`, `no`, `customer`, `remark`, `print_time`) VALUES (@id, @no, @customer, @remark, @print_time);");
        }

        /// <summary>
        /// 更新订单
        /// </summary>
        public static bool Update(MyPrintRecord order, List<MyPrintRecordDetail> orderDetails)
        {
            // The detail lines are replaced by the given ones; null leaves none.
            if (!Exists(order.Id))
                return false;
            // The DELETE follows the UPDATE, and both come before the detail inserts that Save
            // appends. Deleting after the inserts would remove the new lines too, since they carry
            // the same record_id.
            return Save(order, orderDetails, "UPDATE t_print_record SET `no` = @no, `customer` = @customer, `remark` = @remark, `print_time` = @print_time WHERE `id` = @id;", "DELETE FROM t_print_record_detail WHERE `record_id` = @id;");
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        public static bool Delete(string id)
        {
            // The detail lines go with the record; false for an unknown id.
            if (!Exists(id))
                return false;
            // The lines are deleted before the record, and both statements share the one @id
            // parameter.
            List<string> sqlList = new List<string> { "DELETE FROM t_print_record_detail WHERE `record_id` = @id;", "DELETE FROM t_print_record WHERE `id` = @id;" };
            // ExecuteTransaction returns 0 after a rollback, so any failing statement yields
            // false.
            return ProviderFactory.MainDBHelper.ExecuteTransaction(sqlList, new SQLiteParameter("@id", id)) == sqlList.Count;
        }

        private static bool Exists(string id)
        {
            // An empty id returns false without running a query.
            return !string.IsNullOrEmpty(id) && GetOne(new MyPrintRecord { Id = id }) != null;
        }

        /// <summary>
        /// Runs the record's texts and an insert of each detail line in one transaction.
        /// </summary>
        private static bool Save(MyPrintRecord order, List<MyPrintRecordDetail> orderDetails, params string[] recordSql)
        {
            // The record statements run first, in the order given, followed by one insert per
            // detail line.
            List<string> sqlList = new List<string>(recordSql);
            // Every statement receives this one array. The record statements use the plain names,
            // and each detail insert uses names with its own index suffix, so the names never
            // clash.
            List<SQLiteParameter> paras = new List<SQLiteParameter> { new SQLiteParameter("@id", order.Id), new SQLiteParameter("@no", order.No), new SQLiteParameter("@customer", order.Customer), new SQLiteParameter("@remark", order.Remark), new SQLiteParameter("@print_time", order.PrintTime) };
            // The null check sits in the loop condition, so a null list adds no inserts and no
            // parameters.
            for (int i = 0; orderDetails != null && i < orderDetails.Count; i++)
            {
                MyPrintRecordDetail detail = orderDetails[i];
                // This changes the caller's objects: each line gets the record's Id and, if its
                // own Id is empty, a new GUID.
                detail.RecordId = order.Id;
                if (string.IsNullOrEmpty(detail.Id))
                    detail.Id = Guid.NewGuid().ToString();
                // The index keeps names unique per line. With two lines, the inserts bind @id0,
                // @goods_name0 and so on, then @id1, @goods_name1 and so on, while record_id takes
                // the record's @id.
                sqlList.Add(string.Format("INSERT INTO t_print_record_detail (`id`, `record_id`, `goods_name`, `unit`, `count`, `price`) VALUES (@id{0}, @id, @goods_name{0}, @unit{0}, @count{0}, @price{0});", i));
                paras.Add(new SQLiteParameter("@id" + i, detail.Id));
                paras.Add(new SQLiteParameter("@goods_name" + i, detail.GoodsName));
                paras.Add(new SQLiteParameter("@unit" + i, detail.Unit));
                paras.Add(new SQLiteParameter("@count" + i, detail.Count));
                paras.Add(new SQLiteParameter("@price" + i, detail.Price));
            }
            // The result is true only if every statement ran. With an UPDATE, a DELETE and two
            // lines, ExecuteTransaction must return 4.
            return ProviderFactory.MainDBHelper.ExecuteTransaction(sqlList, paras.ToArray()) == sqlList.Count;
        }
		#endregion

	}
}
