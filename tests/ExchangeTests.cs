/*
 * End-to-end checks of the exchange and package pages: each test creates a user through the shared
 * Site, loads a page, posts its form, then reads balances and history rows back from the database.
 * Later posts reuse the form from the first Get, so a refused request is checked against the state
 * the previous post left. The last test checks that requests made as user 0, with no login cookie,
 * are turned away.
 */
using Xunit;

namespace EvreTix.Tests
{
    /// <summary>
    /// Tests in one xunit collection share its fixture and do not run in parallel with each other.
    /// </summary>
    [Collection("site")]
    public class ExchangeTests
    {
        readonly Site site;
        public ExchangeTests(Site site) { this.site = site; }

        [Fact]
        public void ExchangeIntegralTurnsExpIntoMoneyAtTheRate()
        {
            int u = site.AddUser("Purse", 10, "UserExp", 500);
            string page = site.Get("/User/Info/ExchangeIntegral.aspx", u);
            Assert.Contains("10元", page);
            Assert.Contains("100分/1元", page);
            string done = site.Post("/User/Info/ExchangeIntegral.aspx", u, page, "TxtExp", "200", "EBtnSubmit", "兑换");
            Assert.Contains("使用积分兑换金额成功！", done);
            Assert.Equal(12, site.Num("SELECT Purse FROM Users WHERE UserID=@0", u));
            Assert.Equal(300, site.Num("SELECT UserExp FROM Users WHERE UserID=@0", u));
            // At 100 experience per yuan, 200 experience adds 2 to the purse: 10 becomes 12, 500
            // becomes 300, and the history logs -200.
            Assert.Equal(-200, site.Num("SELECT score FROM UserExpHis WHERE UserID=@0", u));

            // 301 exceeds the 300 left, so the exchange is refused and UserExp stays 300.
            string refused = site.Post("/User/Info/ExchangeIntegral.aspx", u, page, "TxtExp", "301", "EBtnSubmit", "兑换");
            Assert.Contains("输入的积分额不正确，或你的积分不足", refused);
            Assert.Equal(300, site.Num("SELECT UserExp FROM Users WHERE UserID=@0", u));
        }

        [Fact]
        public void ExchangeDPTurnsMoneyIntoDummyPurse()
        {
            int u = site.AddUser("Purse", 50.5);
            string page = site.Get("/User/Info/ExchangeDP.aspx", u);
            Assert.Contains("资金1元/虚拟钱包2元", page);
            string done = site.Post("/User/Info/ExchangeDP.aspx", u, page, "TxtExp", "10", "EBtnSubmit", "兑换");
            Assert.Contains("使用资金兑换虚拟钱包金额成功！", done);
            // At 1 yuan to 2, taking 10 from the purse gives 20 dummy purse; 50.5 falling to 40.5
            // shows fractional purse amounts survive.
            Assert.Equal(40.5, site.Num("SELECT Purse FROM Users WHERE UserID=@0", u));
            Assert.Equal(20, site.Num("SELECT DummyPurse FROM Users WHERE UserID=@0", u));
            Assert.Equal(-10, site.Num("SELECT Score FROM UserExpDomP WHERE UserID=@0", u));
            Assert.Equal(20, site.Num("SELECT BidPrice FROM CompleteHistory WHERE UserId=@0", u));
        }

        [Fact]
        public void ExchangePointTakesMoneyOrExp()
        {
            int u = site.AddUser("Purse", 50, "UserExp", 100);
            string page = site.Get("/User/ExchangePoint.aspx", u);
            Assert.Contains("1元/10点", page);
            Assert.Contains("10分/1点", page);
            // The Exchange field picks which radio button, and so which exchange, is posted.
            Assert.Contains("使用资金兑换点券成功！", site.Post("/User/ExchangePoint.aspx", u, page, "Exchange", "RblBalance", "TxtBalance", "5", "EBtnSubmit", "兑换"));
            Assert.Equal(45, site.Num("SELECT Purse FROM Users WHERE UserID=@0", u));
            // At 1 yuan to 10 points, 5 yuan gives 50 points.
            Assert.Equal(50, site.Num("SELECT UserPoint FROM Users WHERE UserID=@0", u));

            Assert.Contains("使用积分兑换点券成功！", site.Post("/User/ExchangePoint.aspx", u, page, "Exchange", "RblExp", "TxtExp", "30", "EBtnSubmit", "兑换"));
            Assert.Equal(70, site.Num("SELECT UserExp FROM Users WHERE UserID=@0", u));
            // At 10 experience per point, 30 experience gives 3 more points, 53 in all, and each
            // exchange logs one PointTrans row.
            Assert.Equal(53, site.Num("SELECT UserPoint FROM Users WHERE UserID=@0", u));
            Assert.Equal(2, site.Num("SELECT COUNT(*) FROM PointTrans WHERE UserID=@0", u));
            Assert.Equal(-30, site.Num("SELECT score FROM UserExpHis WHERE UserID=@0", u));
        }

        [Fact]
        public void BuyPaibaoBuysPackagesWithThePurse()
        {
            int u = site.AddUser("Purse", 25);
            int p = site.Insert("Package", "Tname", "银卡", "Timg", "a.png", "Tinfo", "二十宝点", "Tform", 10, "Ito", 20);
            string url = "/User/Info/BuyPaibao.aspx?id=" + p;
            string page = site.Get(url, u);
            Assert.Contains("银卡", page);
            Assert.Contains("10/20", page);
            // Quantity 0 is rejected before any charge.
            Assert.Contains("购买数量不能为小于1!", site.Post(url, u, page, "Bnum", "0", "EBtnSubmit", "购买"));
            Assert.Contains("购买成功!", site.Post(url, u, page, "Bnum", "2", "EBtnSubmit", "购买"));
            // Two packages at 10 each take 20 from 25, and each adds 20 to the dummy purse, 40 in
            // all.
            Assert.Equal(5, site.Num("SELECT Purse FROM Users WHERE UserID=@0", u));
            Assert.Equal(40, site.Num("SELECT DummyPurse FROM Users WHERE UserID=@0", u));
            Assert.Equal(40, site.Num("SELECT BidPrice FROM CompleteHistory WHERE UserId=@0", u));
            // The 5 left is less than the price of 10, so the purchase fails and the purse stays
            // 5.
            Assert.Contains("您没有足够的资金购买此套餐！", site.Post(url, u, page, "Bnum", "1", "EBtnSubmit", "购买"));
            Assert.Equal(5, site.Num("SELECT Purse FROM Users WHERE UserID=@0", u));
        }

        [Fact]
        public void VisitorsWithoutTheLoginCookieAreTurnedAway()
        {
            Assert.Contains("请先登录！", site.Get("/User/Info/ExchangeIntegral.aspx", 0));
            Assert.Contains("请先登录！", site.Get("/User/ExchangePoint.aspx", 0));
            // BuyPaibao redirects instead of printing a message, and the Location carries no
            // ReturnUrl query.
            Assert.Equal("/User/Login.aspx", site.Send("/User/Info/BuyPaibao.aspx?id=1", 0).Headers.Location.OriginalString);
        }
    }
}
