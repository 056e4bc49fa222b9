/*
 * Runs the goods and paper providers through insert, lookup, listing, update and delete, each test
 * on a fresh upgraded database. Insert writes the new Id back into the object, and later calls
 * reuse that Id. Update and Delete return false once the row is gone.
 */
using System.Collections.Generic;
using Entity;
using Xunit;

namespace DataProvider.Tests
{
    public class GoodsPaperTests
    {
        [Fact]
        public void GoodsAreStoredFoundChangedAndRemoved()
        {
            TestDb.NewMainDB();
            MyGoods pen = new MyGoods { Name = "Pen", Unit = "box", Price = 12.5m };
            Assert.True(GoodsProvider.Insert(pen));
            Assert.True(GoodsProvider.Insert(new MyGoods { Name = "Apple", Unit = "kg", Price = 3m }));
            Assert.Equal(2, GoodsProvider.GetCount());

            // GetOne looks up by Id here and by Name on the next line.
            MyGoods found = GoodsProvider.GetOne(new MyGoods { Id = pen.Id });
            Assert.Equal(new object[] { "Pen", "box", 12.5m }, new object[] { found.Name, found.Unit, found.Price });
            Assert.Equal(pen.Id, GoodsProvider.GetOne(new MyGoods { Name = "Pen" }).Id);
            // With no filter, the list puts the second goods first, so Pen, inserted first, is at
            // index 1. A limit of 1 keeps only Apple.
            Assert.Equal("Pen", GoodsProvider.GetList((MyGoods)null)[1].Name);
            Assert.Equal("Apple", Assert.Single(GoodsProvider.GetList((MyGoods)null, 1)).Name);
            // The filter matches part of a name: "en" is in Pen but not in Apple.
            Assert.Equal("Pen", Assert.Single(GoodsProvider.GetList(new MyGoodsFilter { Name = "en" })).Name);

            pen.Price = 1.25m;
            Assert.True(GoodsProvider.Update(pen));
            Assert.Equal(1.25m, GoodsProvider.GetOne(new MyGoods { Id = pen.Id }).Price);
            Assert.True(GoodsProvider.Delete(pen.Id));
            Assert.Null(GoodsProvider.GetOne(new MyGoods { Id = pen.Id }));
            Assert.False(GoodsProvider.Update(pen));
            Assert.False(GoodsProvider.Delete(pen.Id));
        }

        [Fact]
        public void PaperIsStoredOnceByNameChangedAndRemoved()
        {
            TestDb.NewMainDB();
            MyPaper a4 = new MyPaper { Name = "A4", Width = 210, Height = 297.5 };
            Assert.True(PaperProvider.Insert(a4));
            Assert.True(PaperProvider.Insert(new MyPaper { Name = "A3" }));
            // Insert refuses null, an empty name and a name already stored.
            Assert.False(PaperProvider.Insert(null));
            Assert.False(PaperProvider.Insert(new MyPaper { Name = "" }));
            Assert.False(PaperProvider.Insert(new MyPaper { Name = "A4" }));

            List<MyPaper> all = PaperProvider.GetList(null);
            // A3, inserted second, is listed first, and width and height come back as doubles.
            Assert.Equal(new object[] { "A3", "A4", 210.0, 297.5 }, new object[] { all[0].Name, all[1].Name, all[1].Width, all[1].Height });
            a4.Width = 200;
            Assert.True(PaperProvider.Update(a4));
            Assert.Equal(200.0, PaperProvider.GetOne(new MyPaper { Name = "A4" }).Width);
            Assert.True(PaperProvider.Delete(a4.Id));
            Assert.Null(PaperProvider.GetOne(new MyPaper { Id = a4.Id }));
            Assert.False(PaperProvider.Update(a4));
            Assert.False(PaperProvider.Delete(a4.Id));
        }
    }
}
