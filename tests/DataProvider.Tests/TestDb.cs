using System;
using System.IO;
using DataProvider;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataProvider.Tests
{
    /// <summary>
    /// New database files in a new temp folder for each test.
    /// </summary>
    static class TestDb
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A new print database, upgraded; returns its path.
        /// </summary>
        public static string NewMainDB()
        {
            string path = Path.Combine(NewFolder(), "main.db");
            Assert.True(ProviderFactory.MainDBSet(path));
            ProviderFactory.MainDBUpdate(new Version(ConfigProvider.DbVersion));
            return path;
        }
    }
}
