/*
 * Gives the same key/value access to t_config as ConfigProvider, but through the configuration
 * database helper rather than the main one; a missing key or a NULL value reads as null.
 */
using System.Data.SQLite;

namespace DataProvider
{
	public class UserConfigProvider
	{
		public static string GetValue(string key)
        {
            object value = ProviderFactory.ConfigDBHelper.ExecuteScalar("SELECT `cvalue` FROM t_config WHERE `ckey` = @key;", new SQLiteParameter("@key", key));
            return value == null ? null : value.ToString();
        }

		public static bool SetValue(string key, string value)

		{
            return ProviderFactory.ConfigDBHelper.ExecuteNonQuery("REPLACE INTO t_config (`ckey`, `cvalue`) VALUES (@key, @value);", new SQLiteParameter("@key", key), new SQLiteParameter("@value", value)) > 0;
        }
	}
}
