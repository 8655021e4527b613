/*
 * Checks the certificate page and the detail pages for exp, point and validity-period history
 * rows. History rows are made either through the exchange page or by direct insert. Each view is
 * then fetched by the owner, by another user and without a usable id.
 */
using Xunit;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class ViewTests
    {
        readonly Site site;
        public ViewTests(Site site) { this.site = site; }

        [Fact]
        public void HistoryRowsOfAnExchangeAreShown()
        {
            int u = site.AddUser("UserExp", 100);
            string name = (string)site.Scalar("SELECT UserName FROM Users WHERE UserID=@0", u);
            // Setting the radio group Exchange to RblExp with 20 in TxtExp trades 20 exp, which
            // the history texts describe as 2 points.
            site.Post("/User/ExchangePoint.aspx", u, site.Get("/User/ExchangePoint.aspx", u), "Exchange", "RblExp", "TxtExp", "20", "EBtnSubmit", "兑换");
            string exp = site.Get("/User/Info/ViewExpHis.aspx?PID=" + site.Scalar("SELECT ID FROM UserExpHis WHERE UserID=@0", u), u);
            Assert.Contains(">-20<", exp);
            Assert.Contains("使用积分20分兑换2点点券", exp);
            // Requests come from loopback, so the stored operator IP is 127.0.0.1.
            Assert.Contains("127.0.0.1", exp);
            Assert.Contains("<span id=\"LblOperator\">" + name + "<", exp);
            string point = site.Get("/User/Info/ViewPointHis.aspx?PID=" + site.Scalar("SELECT ID FROM PointTrans WHERE UserID=@0", u), u);
            Assert.Contains(">2<", point);
            Assert.Contains("使用积分20分兑换2点点券", point);
            Assert.Contains("<span id=\"LblOperator\">" + name + "<", point);

            int other = site.AddUser();
            Assert.DoesNotContain("使用积分", site.Get("/User/Info/ViewExpHis.aspx?PID=" + site.Scalar("SELECT ID FROM UserExpHis WHERE UserID=@0", u), other));
            Assert.DoesNotContain("使用积分", site.Get("/User/Info/ViewPointHis.aspx?PID=" + site.Scalar("SELECT ID FROM PointTrans WHERE UserID=@0", u), other));
        }

        [Fact]
        public void PeriodHistoryRowIsShown()
        {
            int u = site.AddUser();
            int id = site.Insert("ValidityPeriod", "UserID", u, "Operator", u, "OperatorIP", "127.0.0.9", "DayCount", 30, "PDetail", "续期30天", "OperDate", "2026-05-01 08:30:00");
            string page = site.Get("/User/Info/ViewPeriodHis.aspx?PID=" + id, u);
            Assert.Contains("127.0.0.9", page);
            Assert.Contains(">30<", page);
            Assert.Contains("续期30天", page);
            // The stored date is expected back in month/day/year order.
            Assert.Contains("05/01/2026 08:30:00", page);
            Assert.DoesNotContain("续期30天", site.Get("/User/Info/ViewPeriodHis.aspx?PID=" + id, site.AddUser()));
        }

        [Fact]
        public void HistoryViewsWantAnId()
        {
            int u = site.AddUser();
            Assert.Contains("缺少必要参数！", site.Get("/User/Info/ViewExpHis.aspx", u));
            // A missing, a zero and a non-numeric PID each get the same message.
            Assert.Contains("缺少必要参数！", site.Get("/User/Info/ViewPointHis.aspx?PID=0", u));
            Assert.Contains("缺少必要参数！", site.Get("/User/Info/ViewPeriodHis.aspx?PID=x", u));
        }

        [Fact]
        public void CertificateFollowsTheUsersState()
        {
            string page = "/User/Info/Certificate.aspx";
            Assert.Contains("未通过认证，添加证书并通过审核后才能显示", site.Get(page, 0));
            Assert.Contains("未通过认证，添加证书并通过审核后才能显示", site.Get(page, site.AddUser()));
            // State 1 shows the under-review text and State 2 the failed text, except when a
            // CerificateLogo is set, in which case the image is shown.
            Assert.Contains("证书正在审核中", site.Get(page, site.AddUser("State", 1)));
            Assert.Contains("您未通过证书审核", site.Get(page, site.AddUser("State", 2)));
            Assert.Contains("<img id=\"Image1\" src=\"cert.png\"", site.Get(page, site.AddUser("State", 2, "CerificateLogo", "cert.png")));
        }
    }
}
