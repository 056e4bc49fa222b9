/*
 * Checks the database layer under the providers: switching the config database, creating,
 * upgrading and reopening the main one, clearing print history, and rolling back a failed
 * transaction. Each test makes its own folder, because the providers act on whichever database was
 * set last.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Xunit;

namespace DataProvider.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void ConfigDatabaseKeepsUserSettings()
        {
            string folder = TestDb.NewFolder();
            Assert.True(ProviderFactory.ConfigDBSet(Path.Combine(folder, "config.db")));
            // Setting a key twice overwrites its value, and an unknown key reads as null.
            Assert.True(UserConfigProvider.SetValue("printer", "A"));
            Assert.True(UserConfigProvider.SetValue("printer", "B"));
            Assert.Equal("B", UserConfigProvider.GetValue("printer"));
            Assert.Null(UserConfigProvider.GetValue("never"));

            File.WriteAllText(Path.Combine(folder, "text.db"), "not a database");
            // A failed switch, on a file that is not a database or a folder that does not exist,
            // returns false and keeps the earlier config database in use.
            Assert.False(ProviderFactory.ConfigDBSet(Path.Combine(folder, "text.db")));
            Assert.False(ProviderFactory.ConfigDBSet(Path.Combine(folder, "missing", "config.db")));
            Assert.Equal("B", UserConfigProvider.GetValue("printer"));
        }

        [Fact]
        public void MainDatabaseIsCreatedUpgradedAndEncrypted()
        {
            string path = Path.Combine(TestDb.NewFolder(), "main.db");
            Assert.True(ProviderFactory.MainDBSet(path));
            Assert.Equal("1.0.0.0", ConfigProvider.DbVersion);
            Assert.Contains("CREATE TABLE t_goods", ProviderFactory.MainDBUpdate(new Version("1.0.0.0")));
            Assert.Equal("1.0.2.0", ConfigProvider.DbVersion);
            // COUNT(*) comes back as a long, hence 7L for the seven tables the upgrade leaves.
            Assert.Equal(7L, ProviderFactory.MainDBHelper.ExecuteScalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table';"));
            // At the latest version there is nothing left to run, so the returned script is null.
            Assert.Null(ProviderFactory.MainDBUpdate(SQLScript.DBVERSION));
            // Reading the same file with no password throws.
            Assert.ThrowsAny<Exception>(() => new SQLiteHelper(path, null).ExecuteScalar("SELECT 1 FROM t_config;"));

            ConfigProvider.NextNo = "A1";
            Assert.True(ProviderFactory.MainDBSet(path));
            Assert.Equal("A1", ConfigProvider.NextNo);
            ProviderFactory.MainDBClose();
            ConfigProvider.NextNo = "A2";
            Assert.Equal("A2", ConfigProvider.NextNo);
        }

        [Fact]
        public void InitClearsOnlyThePrintHistory()
        {
            TestDb.NewMainDB();
            SQLiteHelper db = ProviderFactory.MainDBHelper;
            db.ExecuteNonQuery("INSERT INTO t_print_record (`id`) VALUES ('r'); INSERT INTO t_print_record_detail (`id`) VALUES ('d'); INSERT INTO t_goods (`id`) VALUES ('g');");
            ConfigProvider.NextNo = "7";

            Assert.True(BaseProvider.Init());
            // Adds both table counts in one query; a result of zero means both tables were
            // emptied.
            Assert.Equal(0L, db.ExecuteScalar("SELECT (SELECT COUNT(*) FROM t_print_record) + COUNT(*) FROM t_print_record_detail;"));
            Assert.Null(ConfigProvider.NextNo);
            Assert.Equal("1.0.2.0", ConfigProvider.DbVersion);
            Assert.Equal(1L, db.ExecuteScalar("SELECT COUNT(*) FROM t_goods;"));
        }

        [Fact]
        public void TransactionStoresNothingWhenATextFails()
        {
            SQLiteHelper db = new SQLiteHelper(Path.Combine(TestDb.NewFolder(), "plain.db"), null);
            db.ExecuteNonQuery("CREATE TABLE t (`v` TEXT);");
            List<string> sqlList = new List<string> { "INSERT INTO t (`v`) VALUES (@v);", "INSERT INTO nowhere VALUES (@v);" };
            // The same @v parameter goes to every statement. The second statement fails on a
            // missing table, so the result is 0 and the first insert is rolled back.
            Assert.Equal(0, db.ExecuteTransaction(sqlList, new SQLiteParameter("@v", "x")));
            Assert.Equal(0L, db.ExecuteScalar("SELECT COUNT(*) FROM t;"));
        }
    }
}
