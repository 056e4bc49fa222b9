/*
 * Checks term search by category and name, and user sign-in by name and password. Each test starts
 * on a new upgraded database. Insert fills in the Id that later updates and deletes use.
 */
using System.Collections.Generic;
using Entity;
using Xunit;

namespace DataProvider.Tests
{
    public class NounUserTests
    {
        [Fact]
        public void TermsAreSearchedByCategoryAndName()
        {
            TestDb.NewMainDB();
            // The category list comes back in this fixed order.
            Assert.Equal(new List<string> { "客户", "单位", "备注", "付款方式", "交接人" }, NounProvider.GetCates());
            // The apostrophe in this name checks that quotes survive storage and search.
            MyNoun quoted = new MyNoun { Cate = NounProvider.CATE_CUSTOMER, Name = "O'Neil" };
            Assert.True(NounProvider.Insert(quoted));
            Assert.True(NounProvider.Insert(new MyNoun { Cate = NounProvider.CATE_CUSTOMER, Name = "Bell" }));
            Assert.True(NounProvider.Insert(new MyNoun { Cate = NounProvider.CATE_UNIT, Name = "box" }));

            // Within the customer category the second term inserted comes first, so the quoted one
            // sits at index 1.
            Assert.Equal("O'Neil", NounProvider.Search(new MyNoun { Cate = NounProvider.CATE_CUSTOMER })[1].Name);
            // With Cate unset, the name part alone picks this term, and the quote is part of the
            // match.
            Assert.Equal(quoted.Id, Assert.Single(NounProvider.Search(new MyNoun { Name = "'N" })).Id);
            Assert.Equal(3, NounProvider.Search(null).Count);
            // A second argument caps the count, returning 2 of the 3 terms.
            Assert.Equal(2, NounProvider.Search(null, 2).Count);

            quoted.Name = "Neil";
            Assert.True(NounProvider.Update(quoted));
            Assert.Equal(quoted.Id, NounProvider.Search(new MyNoun { Name = "Neil" })[0].Id);
            Assert.True(NounProvider.Delete(quoted));
            Assert.Equal(2, NounProvider.Search(null).Count);
            Assert.False(NounProvider.Update(quoted));
            Assert.False(NounProvider.Delete(quoted));
        }

        [Fact]
        public void UsersSignInWithTheirPassword()
        {
            TestDb.NewMainDB();
            MyUser tom = new MyUser { Name = "tom", Pwd = "1" };
            Assert.True(UserProvider.Insert(tom));
            Assert.True(UserProvider.Insert(new MyUser { Name = "ann", Pwd = "2" }));
            Assert.Equal("tom", UserProvider.Search()[1].Name);
            Assert.Equal(tom.Id, UserProvider.SearchOne(new MyUser { Name = "tom", Pwd = "1" }).Id);
            // SearchOne needs both name and password to match; a wrong password gives null.
            Assert.Null(UserProvider.SearchOne(new MyUser { Name = "tom", Pwd = "2" }));

            tom.Pwd = "new";
            Assert.True(UserProvider.Update(tom));
            // After Update, the old password no longer signs in.
            Assert.Null(UserProvider.SearchOne(new MyUser { Name = "tom", Pwd = "1" }));
            Assert.NotNull(UserProvider.SearchOne(new MyUser { Name = "tom", Pwd = "new" }));
            Assert.True(UserProvider.Delete(tom));
            Assert.Single(UserProvider.Search());
            Assert.False(UserProvider.Update(tom));
            Assert.False(UserProvider.Delete(tom));
        }
    }
}
