/*
 * Keeps paper sizes in t_paper of the main database. GetList turns the filter into an exact-match
 * WHERE tail through ApplyFilter and runs the shared query ordered by name; GetOne takes the first
 * hit. Insert uses GetOne to keep names unique before it writes, while Update and Delete go by Id
 * alone. GetParameters binds the same four columns for insert and update.
 */
using System;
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

        public static MyPaper GetOne(MyPaper filter)
        {
            // A cap of 1 returns the first match by name, and an empty result gives null.
            List<MyPaper> list = GetList(filter, 1);
            if (list.Count > 0)
                return list[0];
            return null;
        }

        /// <summary>
        /// Count defaults to zero, which lists every match, by name.
        /// </summary>
        public static List<MyPaper> GetList(MyPaper filter, int count = 0)
        {
            string where;
            List<SQLiteParameter> paras;
            ApplyFilter(filter, out where, out paras);
            return GetList(where, paras, count);
        }

        /// <summary>
        /// Id and Name match exactly, each when not empty.
        /// </summary>
        private static void ApplyFilter(MyPaper filter, out string where, out List<SQLiteParameter> paras)
        {
			where = "";
			paras = new List<SQLiteParameter>();
            // A null filter leaves both where and paras empty, which selects every paper.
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

        private static List<MyPaper> GetList(string where, List<SQLiteParameter> paras, int count)
        {
            // LIMIT -1 lifts the cap in SQLite: a count of 0 lists every match, and a count of 3
            // gives at most three.
            paras.Add(new SQLiteParameter("@count", count > 0 ? count : -1));
            // Each where part starts with " AND ", which the 1 = 1 condition makes valid.
            DataTable dt = ProviderFactory.MainDBHelper.ExecuteDataTable("SELECT * FROM t_paper WHERE 1 = 1" + where + " ORDER BY `name` LIMIT @count;", paras.ToArray());
            List<MyPaper> list = new List<MyPaper>();
            foreach (DataRow dr in dt.Rows)
                list.Add(GetEntryFromRow(dr));
            return list;
        }

        internal static MyPaper GetEntryFromRow(DataRow dr)
        {
            MyPaper entry = new MyPaper();
            entry.Id = dr["id"].ToString();
            entry.Name = dr["name"].ToString();
            entry.Width = Convert.ToDouble(dr["width"]);
            entry.Height = Convert.ToDouble(dr["height"]);
            return entry;
        }

        #endregion

        #region Create, Update, Delete

        /// <summary>
        /// False for a null entry, an empty Name or a Name already stored.
        /// </summary>
        public static bool Insert(MyPaper entry)
        {
            // The lookup filters on Name only, so a duplicate name is rejected whatever Id the
            // entry carries.
            if (entry == null || string.IsNullOrEmpty(entry.Name) || GetOne(new MyPaper { Name = entry.Name }) != null)
                return false;
            // The GUID is written back into entry, so the caller sees the stored id.
            if (string.IsNullOrEmpty(entry.Id))
                entry.Id = Guid.NewGuid().ToString();
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("INSERT INTO t_paper (`id`, `name`, `width`, `height`) VALUES (@id, @name, @width, @height);", GetParameters(entry)) > 0;
        }

        /// <summary>
        /// 更新纸卷信息
        /// </summary>
        public static bool Update(MyPaper entry)
        {
            // No name check is made here, unlike Insert, so renaming to a name already stored
            // succeeds.
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("UPDATE t_paper SET `name` = @name, `width` = @width, `height` = @height WHERE `id` = @id;", GetParameters(entry)) > 0;
        }

        /// <summary>
        /// False when no paper has this id.
        /// </summary>
        public static bool Delete(string id)
        {
            return ProviderFactory.MainDBHelper.ExecuteNonQuery("DELETE FROM t_paper WHERE `id` = @id;", new SQLiteParameter("@id", id)) > 0;
        }

        private static SQLiteParameter[] GetParameters(MyPaper entry)
        {
            // These names must match the placeholders in both the INSERT and the UPDATE.
            return new SQLiteParameter[] { new SQLiteParameter("@id", entry.Id), new SQLiteParameter("@name", entry.Name), new SQLiteParameter("@width", entry.Width), new SQLiteParameter("@height", entry.Height) };
        }
        #endregion

    }
}
