/*
 * Drives the user payment list and the referral rebate page of the shared site. Payment rows are
 * seeded directly, then deleted in three ways: a per-row postback link, a ticked row checkbox with
 * the delete button, and the select-all checkbox followed by the delete button. Row counts check
 * that only the user's own rows are removed. The rebate test seeds invites and orders for four
 * referred users, checks counts, income and paging, then transfers the income and checks purse,
 * score and invite flags.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class MoneyTests
    {
        readonly Site site;
        public MoneyTests(Site site) { this.site = site; }

        /// <summary>
        /// Collects the name of each checked input in page order and pairs it with "on", giving a
        /// flat name/value array for Site.Post; three checked boxes give six entries.
        /// </summary>
        static string[] Checked(string page)
        {
            MatchCollection ms = Regex.Matches(page, "name=\"([^\"]+)\" checked=\"checked\"");
            string[] fields = new string[ms.Count * 2];
            for (int i = 0; i < ms.Count; i++) { fields[2 * i] = ms[i].Groups[1].Value; fields[2 * i + 1] = "on"; }
            return fields;
        }

        [Fact]
        public void PaymentListsAndDeletesTheUsersPayments()
        {
            int u = site.AddUser(), other = site.AddUser();
            site.Insert("Payment", "UserID", other, "PaymentNum", "PX", "MoneyPay", 9);
            foreach (string n in new[] { "P1", "P2", "P3", "P4" })
                site.Insert("Payment", "UserID", u, "PaymentNum", n, "MoneyPay", 10, "Status", n == "P1" ? 3 : 1, "CStatus", n == "P1");
            string page = site.Get("/User/Payment.aspx", u);
            Assert.DoesNotContain(">PX<", page);
            // P1 has Status 3 and CStatus true and shows two green ticks; P2, with Status 1 and
            // CStatus false, shows two red crosses.
            Assert.Matches("P1</td><td>10</td><td>&nbsp;</td><td><font color=green>√</font></td><td><font color=green>√</font>", page);
            Assert.Matches("P2</td><td>10</td><td>&nbsp;</td><td><font color=red>×</font></td><td><font color=red>×</font>", page);

            // Singleline lets .*? cross lines, and the lazy match takes the first postback target
            // after the P2 cell, which is that row's delete link.
            string target = Regex.Match(page, "P2</td>.*?__doPostBack\\(&#39;([^&]+)&#39;", RegexOptions.Singleline).Groups[1].Value;
            page = site.Post("/User/Payment.aspx", u, page, "__EVENTTARGET", target);
            Assert.DoesNotContain(">P2<", page);
            Assert.Equal(3, site.Num("SELECT COUNT(*) FROM Payment WHERE UserID=@0", u));

            // Takes the checkbox input that sits just before the P3 cell, so only that row is
            // ticked.
            string box = Regex.Match(page, "name=\"([^\"]+)\" />\\s*</td><td>P3<").Groups[1].Value;
            page = site.Post("/User/Payment.aspx", u, page, box, "on", "btnDeleteAll", "删除选定");
            Assert.DoesNotContain(">P3<", page);
            Assert.Equal(2, site.Num("SELECT COUNT(*) FROM Payment WHERE UserID=@0", u));

            // Posting back CheckBox2 ticks every remaining row, so the response has both row boxes
            // and CheckBox2 itself checked, as the next assertion expects.
            page = site.Post("/User/Payment.aspx", u, page, "__EVENTTARGET", "CheckBox2", "CheckBox2", "on");
            string[] ticked = Checked(page);
            Assert.Equal(new[] { "Egv$ctl02$chkSel", "on", "Egv$ctl03$chkSel", "on", "CheckBox2", "on" }, ticked);
            site.Post("/User/Payment.aspx", u, page, ticked.Concat(new[] { "btnDeleteAll", "删除选定" }).ToArray());
            Assert.Equal(0, site.Num("SELECT COUNT(*) FROM Payment WHERE UserID=@0", u));
            Assert.Equal(1, site.Num("SELECT COUNT(*) FROM Payment WHERE UserID=@0", other));
        }

        [Fact]
        public void MyGetMoneyCountsAndTransfersReferralRebates()
        {
            int group = site.Insert("UserGroup", "GroupName", "推广", "RebateRate", 0.5);
            int u = site.AddUser("Purse", 1);
            // Only the fourth invited user has Status 1.
            int[] invited = { site.AddUser("GroupID", group), site.AddUser("GroupID", group), site.AddUser("GroupID", group), site.AddUser("GroupID", group, "Status", 1) };
            string[] names = new string[4];
            for (int i = 0; i < 4; i++)
            {
                names[i] = (string)site.Scalar("SELECT UserName FROM Users WHERE UserID=@0", invited[i]);
                site.Insert("InviteRecord", "UserID", u, "RecommUserId", invited[i]);
            }
            site.Insert("UserOrderList", "UserName", names[0], "Ordersamount", 100, "OrderStatus", 4);
            site.Insert("OrderList", "UserName", names[1], "Ordersamount", 50, "OrderStatus", 4);
            site.Insert("OrderList", "UserName", names[2], "Ordersamount", 70, "OrderStatus", 1);
            site.Insert("UserOrderList", "UserName", names[3], "Ordersamount", 80, "OrderStatus", 4);

            string page = site.Get("/User/Info/MyGetMoney.aspx?txtPage=3", u);
            Assert.Contains("<span id=\"lblCountNum\">4</span>", page);
            Assert.Contains("<span id=\"lblCountIsVal\">2</span>", page);
            // Two of the four invites count as valid: names[0] and names[1], whose orders have
            // OrderStatus 4. names[2]'s order has status 1, and names[3] has a status-4 order but
            // is the user with Status 1. Income is (100 + 50) × 0.5 = 75.
            Assert.Contains("<span id=\"lblIncome\">75</span>", page);
            Assert.Contains("<td>" + names[0] + "</td><td>是</td>", page);
            Assert.Contains("<td>" + names[2] + "</td><td>否</td>", page);
            Assert.DoesNotContain("<td>" + names[3] + "<", page);
            // txtPage=3 puts three rows on a page, so four invites make two pages and names[3]
            // lands on the second.
            Assert.Contains("<span id=\"PageSize\">2</span>", page);
            Assert.Contains("<td>" + names[3] + "</td><td>否</td>", site.Get("/User/Info/MyGetMoney.aspx?CurrentPage=2&txtPage=3", u));
            string second = site.Post("/User/Info/MyGetMoney.aspx?txtPage=3", u, page, "__EVENTTARGET", "DropDownList1", "DropDownList1", "2", "txtPage", "3");
            Assert.Contains("<td>" + names[3] + "</td><td>否</td>", second);
            Assert.DoesNotContain("<td>" + names[0] + "<", second);

            string done = site.Post("/User/Info/MyGetMoney.aspx", u, page, "btnRe", "转入资金");
            Assert.Contains("alert('转入成功!')", done);
            Assert.Contains("暂无推荐用户", done);
            Assert.DoesNotContain("<td>" + names[0] + "<", done);
            // The purse grows from 1 by the 75 income to 76, the score gets 75, and no invite is
            // left with isReset 0.
            Assert.Equal(76, site.Num("SELECT Purse FROM Users WHERE UserID=@0", u));
            Assert.Equal(75, site.Num("SELECT Score FROM UserExpDomP WHERE UserID=@0", u));
            Assert.Equal(0, site.Num("SELECT COUNT(*) FROM InviteRecord WHERE UserID=@0 AND isReset=0", u));
        }
    }
}
