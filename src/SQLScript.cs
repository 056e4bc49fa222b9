/*
 * Holds the SQL that creates the configuration table and the main tables, and chooses the upgrade
 * scripts a database still needs. GetUpdateSqlList collects the scripts above a given version.
 * GetUpdateSql joins them in ascending version order into one text, which
 * ProviderFactory.MainDBUpdate runs in a single transaction.
 */
using System;
using System.Collections.Generic;

namespace DataProvider
{
    public class SQLScript
	{
        #region public 

        /// <summary>
        /// Matches the version that the newest script writes into __db_version.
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

        // 打印库 1.0.2.0
        internal static string MainDatabase_1_0_2_0 = @"
-- 货物
CREATE TABLE t_goods (
    `id` TEXT,
    `name` TEXT,
    `unit` TEXT,
    `price` DECIMAL,
    PRIMARY KEY(`id`)
);
-- 纸卷
CREATE TABLE t_paper (
    `id` TEXT,
    `name` TEXT,
    `width` REAL,
    `height` REAL,
    PRIMARY KEY(`id`)
);
-- 名词
CREATE TABLE t_noun (
    `id` TEXT,
    `cate` TEXT,
    `name` TEXT,
    PRIMARY KEY(`id`)
);
-- 用户
CREATE TABLE t_user (
    `id` TEXT,
    `name` TEXT,
    `pwd` TEXT,
    PRIMARY KEY(`id`)
);
-- 打印记录
CREATE TABLE t_print_record (
    `id` TEXT,
    `no` TEXT,
    `customer` TEXT,
    `remark` TEXT,
    `print_time` DATETIME,
    PRIMARY KEY(`id`)
);
-- 打印明细
CREATE TABLE t_print_record_detail (
    `id` TEXT,
    `record_id` TEXT,
    `goods_name` TEXT,
    `unit` TEXT,
    `count` DECIMAL,
    `price` DECIMAL,
    PRIMARY KEY(`id`)
);
UPDATE `t_config` SET `cvalue` = '1.0.2.0' WHERE `ckey` = '__db_version';
";

        #endregion

        #region 升级SQL

        public static string GetUpdateSql(Version current)
        {
            // The dictionary is keyed by script version, so each script can be added at most once.
            Dictionary<Version, string> list = GetUpdateSqlList(current);
            // Returns null when nothing is due, which MainDBUpdate passes back to mean no upgrade.
            if (list.Count == 0)
                return null;
            List<Version> versions = new List<Version>(list.Keys);
            // Sorting puts the oldest script first, so each one runs after those it builds on.
            versions.Sort();
            string sql = "";
            foreach (Version version in versions)
                sql += list[version];
            return sql;
        }

        /// <summary>
        /// Every upgrade script above the current version, keyed by its version.
        /// </summary>
        private static Dictionary<Version, string> GetUpdateSqlList(Version current)
        {
            Dictionary<Version, string> list = new Dictionary<Version, string>();
            Version version = new Version("1.0.2.0");
            if (current < version)
                list.Add(version, MainDatabase_1_0_2_0);
            return list;
        }

        #endregion

    }
}
