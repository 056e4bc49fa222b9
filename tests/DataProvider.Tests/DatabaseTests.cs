using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using DataProvider;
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
            Assert.True(UserConfigProvider.SetValue("printer", "A"));
            Assert.True(UserConfigProvider.SetValue("printer", "B"));
            Assert.Equal("B", UserConfigProvider.GetValue("printer"));
            Assert.Null(UserConfigProvider.GetValue("never"));

            Assert.False(ProviderFactory.ConfigDBSet(Path.Combine(folder, "missing", "config.db")));
            Assert.False(ProviderFactory.ConfigDBSet(""));
            Assert.Equal("B", UserConfigProvider.GetValue("printer"));
        }

        [Fact]
        public void MainDatabaseIsCreatedUpgradedAndEncrypted()
        {
            string path = Path.Combine(TestDb.NewFolder(), "main.db");
            Assert.True(ProviderFactory.MainDBSet(path));
            Assert.Equal("1.0.0.0", ConfigProvider.DbVersion);

            string sql = ProviderFactory.MainDBUpdate(new Version("1.0.0.0"));
            Assert.Contains("CREATE TABLE t_print_record_detail", sql);
            Assert.Equal(SQLScript.DBVERSION.ToString(), ConfigProvider.DbVersion);
            Assert.Equal(7L, ProviderFactory.MainDBHelper.ExecuteScalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table';"));
            Assert.Null(ProviderFactory.MainDBUpdate(SQLScript.DBVERSION));

            SQLiteHelper plain = new SQLiteHelper(path, null);
            Assert.ThrowsAny<Exception>(() => plain.ExecuteScalar("SELECT COUNT(*) FROM t_config;"));
            plain.Close();

            ConfigProvider.NextNo = "A0001";
            Assert.True(ProviderFactory.MainDBSet(path));
            Assert.Equal("1.0.2.0", ConfigProvider.DbVersion);
            Assert.Equal("A0001", ConfigProvider.NextNo);

            ProviderFactory.MainDBClose();
            ConfigProvider.NextNo = "A0002";
            Assert.Equal("A0002", ConfigProvider.NextNo);
        }

        [Fact]
        public void SetRefusesAFileThatIsNotSuchADatabase()
        {
            string path = TestDb.NewMainDB();
            string other = Path.Combine(TestDb.NewFolder(), "other.db");
            File.WriteAllText(other, "not a database");
            Assert.False(ProviderFactory.MainDBSet(other));
            Assert.Equal("1.0.2.0", ConfigProvider.DbVersion);
        }

        [Fact]
        public void InitClearsOnlyThePrintHistory()
        {
            TestDb.NewMainDB();
            SQLiteHelper db = ProviderFactory.MainDBHelper;
            db.ExecuteNonQuery("INSERT INTO t_print_record (`id`) VALUES ('r');");
            db.ExecuteNonQuery("INSERT INTO t_print_record_detail (`id`) VALUES ('d');");
            db.ExecuteNonQuery("INSERT INTO t_goods (`id`) VALUES ('g');");
            ConfigProvider.NextNo = "7";

            Assert.True(BaseProvider.Init());
            Assert.Equal(0L, db.ExecuteScalar("SELECT COUNT(*) FROM t_print_record;"));
            Assert.Equal(0L, db.ExecuteScalar("SELECT COUNT(*) FROM t_print_record_detail;"));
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
            Assert.Equal(0, db.ExecuteTransaction(sqlList, new SQLiteParameter("@v", "x")));
            Assert.Equal(0L, db.ExecuteScalar("SELECT COUNT(*) FROM t;"));
            sqlList.RemoveAt(1);
            Assert.Equal(1, db.ExecuteTransaction(sqlList, new SQLiteParameter("@v", "x")));
            Assert.Equal("x", db.ExecuteScalar("SELECT `v` FROM t;"));
            db.Close();
        }
    }
}
