/*
 * Gives each test a new temp folder and an upgraded main database. Tests run one at a time because
 * every provider works through the database ProviderFactory was last set to.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataProvider.Tests
{
    static class TestDb
    {
        public static string NewFolder()
        {
            return Directory.CreateTempSubdirectory("dp-").FullName;
        }

        /// <summary>
        /// A new print database, upgraded as the program does.
        /// </summary>
        public static void NewMainDB()
        {
            string path = Path.Combine(NewFolder(), "main.db");
            Assert.True(ProviderFactory.MainDBSet(path));
            ProviderFactory.MainDBUpdate(new Version(ConfigProvider.DbVersion));
        }
    }
}
