using System.Collections.Generic;
using DataProvider;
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
            Assert.False(string.IsNullOrEmpty(pen.Id));
            Assert.Equal(2, GoodsProvider.GetCount());

            MyGoods found = GoodsProvider.GetOne(new MyGoods { Id = pen.Id });
            Assert.Equal(new object[] { "Pen", "box", 12.5m }, new object[] { found.Name, found.Unit, found.Price });
            Assert.Equal(pen.Id, GoodsProvider.GetOne(new MyGoods { Name = "Pen" }).Id);
            Assert.Null(GoodsProvider.GetOne(new MyGoods { Name = "Ink" }));

            List<MyGoods> all = GoodsProvider.GetList((MyGoods)null);
            Assert.Equal(new[] { "Apple", "Pen" }, new[] { all[0].Name, all[1].Name });
            Assert.Equal("Apple", Assert.Single(GoodsProvider.GetList((MyGoods)null, 1)).Name);
            Assert.Equal("Pen", Assert.Single(GoodsProvider.GetList(new MyGoodsFilter { Name = "en" })).Name);
            Assert.Empty(GoodsProvider.GetList(new MyGoodsFilter { Name = "x" }));

            pen.Name = "Pencil";
            pen.Price = 1.25m;
            Assert.True(GoodsProvider.Update(pen));
            Assert.Equal(1.25m, GoodsProvider.GetOne(new MyGoods { Name = "Pencil" }).Price);
            Assert.True(GoodsProvider.Delete(pen.Id));
            Assert.Equal(1, GoodsProvider.GetCount());
            Assert.False(GoodsProvider.Update(new MyGoods { Id = "none", Name = "x" }));
            Assert.False(GoodsProvider.Delete("none"));
        }

        [Fact]
        public void PaperIsStoredFoundChangedAndRemoved()
        {
            TestDb.NewMainDB();
            MyPaper a4 = new MyPaper { Name = "A4", Width = 210, Height = 297.5 };
            Assert.True(PaperProvider.Insert(a4));
            Assert.True(PaperProvider.Insert(new MyPaper { Name = "A3", Width = 297, Height = 420 }));

            MyPaper found = PaperProvider.GetOne(new MyPaper { Id = a4.Id });
            Assert.Equal(new object[] { "A4", 210.0, 297.5 }, new object[] { found.Name, found.Width, found.Height });
            List<MyPaper> all = PaperProvider.GetList(null);
            Assert.Equal(new[] { "A3", "A4" }, new[] { all[0].Name, all[1].Name });

            a4.Width = 200;
            Assert.True(PaperProvider.Update(a4));
            Assert.Equal(200.0, PaperProvider.GetOne(new MyPaper { Name = "A4" }).Width);
            Assert.True(PaperProvider.Delete(a4.Id));
            Assert.Null(PaperProvider.GetOne(new MyPaper { Id = a4.Id }));
            Assert.False(PaperProvider.Update(a4));
            Assert.False(PaperProvider.Delete(a4.Id));
        }

        [Fact]
        public void PaperInsertRefusesAnEmptyOrStoredName()
        {
            TestDb.NewMainDB();
            Assert.True(PaperProvider.Insert(new MyPaper { Name = "A4" }));
            Assert.False(PaperProvider.Insert(null));
            Assert.False(PaperProvider.Insert(new MyPaper { Name = "" }));
            Assert.False(PaperProvider.Insert(new MyPaper { Name = "A4", Width = 1 }));
            Assert.Single(PaperProvider.GetList(null));
        }
    }
}
