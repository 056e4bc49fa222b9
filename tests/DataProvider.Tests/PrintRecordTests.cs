/*
 * Checks print records together with their detail lines. Store builds a header and one line per
 * goods name, inserts them in one call, and returns the header with its Id filled in. The tests
 * then use that Id to look up lines, update and delete.
 */
using System;
using System.Collections.Generic;
using Entity;
using Xunit;

namespace DataProvider.Tests
{
    public class PrintRecordTests
    {
        static MyPrintRecord Store(string no, string customer, DateTime time, params string[] goodsNames)
        {
            MyPrintRecord record = new MyPrintRecord { No = no, Customer = customer, Remark = "r", PrintTime = time };
            List<MyPrintRecordDetail> details = new List<MyPrintRecordDetail>();
            foreach (string name in goodsNames)
                details.Add(new MyPrintRecordDetail { GoodsName = name, Unit = "kg", Count = 2.5m, Price = 4m });
            Assert.True(PrintRecordProvider.Insert(record, details));
            return record;
        }

        [Fact]
        public void RecordsAreStoredWithTheirLinesAndFound()
        {
            TestDb.NewMainDB();
            Store("1", "Bell Ltd", new DateTime(2026, 1, 1, 9, 0, 0), "Pen");
            MyPrintRecord last = Store("2", "Acme", new DateTime(2026, 1, 2, 18, 30, 0), "Ink", "Paper");
            Assert.Equal(2, PrintRecordProvider.GetCount());
            MyPrintRecord found = PrintRecordProvider.GetOne(new MyPrintRecord { No = "2" });
            Assert.Equal(new object[] { last.Id, "Acme", "r", last.PrintTime }, new object[] { found.Id, found.Customer, found.Remark, found.PrintTime });
            Assert.Equal("2", PrintRecordProvider.GetOne(new MyPrintRecord { Id = last.Id }).No);
            // With no filter and a limit of 1, only the later record comes back.
            Assert.Equal("2", Assert.Single(PrintRecordProvider.GetList((MyPrintRecord)null, 1)).No);
            // "ell" is part of the first customer's name but not of the second's, so only record 1
            // matches.
            Assert.Equal("1", Assert.Single(PrintRecordProvider.GetList(new MyPrintRecordFilter { Customer = "ell" })).No);
            // Begin is midnight of the second record's day and End equals its exact print time.
            // The match shows an end equal to the time is kept, and the first record falls outside
            // the range.
            Assert.Equal("2", Assert.Single(PrintRecordProvider.GetList(new MyPrintRecordFilter { Begin = new DateTime(2026, 1, 2), End = last.PrintTime })).No);

            List<MyPrintRecordDetail> lines = PrintRecordDetailProvider.GetList(new MyPrintRecordDetail { RecordId = last.Id });
            // Ink comes before Paper, and each line carries the header's Id as RecordId along with
            // the values Store set.
            Assert.Equal(new object[] { "Ink", "Paper", last.Id, "kg", 2.5m, 4m }, new object[] { lines[0].GoodsName, lines[1].GoodsName, lines[0].RecordId, lines[0].Unit, lines[0].Count, lines[0].Price });
            Assert.Equal("Paper", PrintRecordDetailProvider.GetOne(new MyPrintRecordDetail { Id = lines[1].Id }).GoodsName);
            // "P" is in Pen and Paper but not in Ink, so two lines match across both records.
            Assert.Equal(2, PrintRecordDetailProvider.GetList(new MyPrintRecordDetailFilter { GoodsName = "P" }).Count);
        }

        [Fact]
        public void RecordsAreChangedAndRemovedWithTheirLines()
        {
            TestDb.NewMainDB();
            MyPrintRecord kept = Store("1", "Bell", DateTime.Today, "Pen");
            MyPrintRecord record = Store("2", "Acme", DateTime.Today, "Ink", "Paper");
            record.Customer = "Acme Ltd";
            // Update replaces the record's lines with the list given, so only Glue remains
            // afterwards.
            Assert.True(PrintRecordProvider.Update(record, new List<MyPrintRecordDetail> { new MyPrintRecordDetail { GoodsName = "Glue" } }));
            Assert.Equal("Acme Ltd", PrintRecordProvider.GetOne(new MyPrintRecord { Id = record.Id }).Customer);
            Assert.Equal("Glue", Assert.Single(PrintRecordDetailProvider.GetList(new MyPrintRecordDetail { RecordId = record.Id })).GoodsName);
            Assert.False(PrintRecordProvider.Update(new MyPrintRecord { Id = "none" }, null));
            Assert.Equal(2, PrintRecordProvider.GetCount());

            Assert.True(PrintRecordProvider.Delete(record.Id));
            Assert.Null(PrintRecordProvider.GetOne(new MyPrintRecord { Id = record.Id }));
            // Deleting the record removes its lines too, leaving only the Pen line of the kept
            // record.
            Assert.Single(PrintRecordDetailProvider.GetList((MyPrintRecordDetail)null));
            Assert.False(PrintRecordProvider.Delete(record.Id));
        }
    }
}
