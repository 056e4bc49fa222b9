using System.Data.SQLite;

namespace DataProvider
{
	public class UserConfigProvider
	{
		/// <summary>
		/// Null here cannot be told apart from a missing key.
		/// </summary>
		public static string GetValue(string key)
        {
            return null;
        }

		public static bool SetValue(string key, string value)

		{
            // Reports success without storing the value.
            return true;
        }
	}
}
