using System;
using System.Collections.Generic;

namespace DataProvider
{
    public class SQLScript
	{
        #region public 

        /// <summary>
        /// Target schema version; the config create script seeds a lower version, so a new database
        /// starts behind it.
        /// </summary>
        public static Version DBVERSION = new Version("1.0.2.0");

        #endregion

        #region private

        // 数据库密码
        internal static string DBPASSWORD = "<DB_PASSWORD>";

        #endregion

        #region 配置文件

        // 配置库 
        internal static string ConfigDatabaseCreate = @"
-- 配置文件
CREATE TABLE t_config (
    --键
    `ckey`            TEXT,
    --值
    `cvalue`      TEXT,
    PRIMARY KEY(`ckey`)
);
INSERT INTO `t_config` (`ckey`, `cvalue`) VALUES ('__db_version', '1.0.0.0');    
";

        #endregion

        #region 升级SQL

        /// <summary>
        /// Null means no upgrade is needed or known for this version.
        /// </summary>
        public static string GetUpdateSql(Version current)
        {
            return null;
        }

        /// <summary>
        /// Meant to key upgrade scripts by version; currently returns null instead of an empty
        /// dictionary.
        /// </summary>
        private static Dictionary<Version, string> GetUpdateSqlList(Version current)
        {
            return null;
        }

        #endregion

    }
}
