/*
 * Builds a print database in a folder, stores one of each kind of data, prints what it reads back
 * and closes the database. The config database is set before the main one. The main one is
 * upgraded before any provider writes, because its tables are created by the upgrade script.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataProvider;
using Entity;

// With no argument, a new temp folder is created, so each run starts empty.
string folder = args.Length > 0 ? args[0] : Directory.CreateTempSubdirectory("dataprovider-").FullName;
ProviderFactory.ConfigDBSet(Path.Combine(folder, "config.db"));
ProviderFactory.MainDBSet(Path.Combine(folder, "print.db"));
// Upgrades from the version the database reports to the latest script.
ProviderFactory.MainDBUpdate(new Version(ConfigProvider.DbVersion));
Console.WriteLine($"print database {ConfigProvider.DbVersion} in {folder}");

UserConfigProvider.SetValue("printer", "LPT1");
GoodsProvider.Insert(new MyGoods { Name = "Pen", Unit = "box", Price = 12.5m });
GoodsProvider.Insert(new MyGoods { Name = "Ink", Unit = "bottle", Price = 3m });
PaperProvider.Insert(new MyPaper { Name = "A5", Width = 148, Height = 210 });
NounProvider.Insert(new MyNoun { Cate = NounProvider.CATE_CUSTOMER, Name = "Acme" });
NounProvider.Insert(new MyNoun { Cate = NounProvider.CATE_UNIT, Name = "box" });
UserProvider.Insert(new MyUser { Name = "admin", Pwd = "secret" });
// Set by hand to the number that follows the record stored below.
ConfigProvider.NextNo = "0002";
PrintRecordProvider.Insert(new MyPrintRecord { No = "0001", Customer = "Acme", PrintTime = DateTime.Now }, new List<MyPrintRecordDetail>
{
    new MyPrintRecordDetail { GoodsName = "Pen", Unit = "box", Count = 2, Price = 12.5m },
    new MyPrintRecordDetail { GoodsName = "Ink", Unit = "bottle", Count = 1, Price = 3m },
});

Console.WriteLine($"printer {UserConfigProvider.GetValue("printer")}, next no {ConfigProvider.NextNo}, goods {GoodsProvider.GetCount()}");
Console.WriteLine($"paper {PaperProvider.GetOne(null).Name}, terms {NounProvider.Search(null).Count}");
Console.WriteLine($"admin signs in: {UserProvider.SearchOne(new MyUser { Name = "admin", Pwd = "secret" }) != null}");
MyPrintRecord record = PrintRecordProvider.GetOne(new MyPrintRecord { No = "0001" });
Console.WriteLine($"record {record.No} for {record.Customer} at {record.PrintTime}");
// Lines are found through the record's Id, which GetOne read back using the record's number.
foreach (MyPrintRecordDetail line in PrintRecordDetailProvider.GetList(new MyPrintRecordDetail { RecordId = record.Id }))
    Console.WriteLine($"  {line.GoodsName} {line.Count} {line.Unit} x {line.Price}");
ProviderFactory.MainDBClose();
