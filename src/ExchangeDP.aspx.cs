/*
 * Lets a logged-in user convert purse money into dummy-purse balance at a site-configured rate.
 * The first load shows the balances and the rate, and disables the submit button when either part
 * of the rate is zero. The click handler deducts the money, credits the converted amount and saves
 * the user. Only after a successful save does it write an exchange history entry and a consumption
 * record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Components;

public partial class User_Info_ExchangeDP : System.Web.UI.Page
{
    B_User buser = new B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            if (!buser.CheckLogin())
            {
                function.WriteErrMsg("请先登录！", "/User/Login.aspx");
                return;
            }
            LblSiteName.Text = SiteConfig.SiteInfo.SiteName;
            M_UserInfo myuser = buser.GetLogin();
            this.LblUser.Text = myuser.UserName;
            this.LblBalance.Text = myuser.Purse + "元";
            this.LblUserExp.Text = myuser.DummyPurse.ToString();
            // The rate is a pair: MoneyExchangeDummyPurseByMoney units of money buy
            // MoneyExchangeDummyPurseByDummyPurse units of dummy purse.
            bool IsUseDummyPurseConvert = SiteConfig.UserConfig.MoneyExchangeDummyPurseByMoney != 0 && SiteConfig.UserConfig.MoneyExchangeDummyPurseByDummyPurse != 0;
            if (IsUseDummyPurseConvert)
            {
                LblExpRate.Text = "资金" + SiteConfig.UserConfig.MoneyExchangeDummyPurseByMoney + "元/虚拟钱包" + SiteConfig.UserConfig.MoneyExchangeDummyPurseByDummyPurse + "元";
            }
            else
            {
                LblExpRate.Text = "没设置，无效";
                EBtnSubmit.Enabled = false;
            }
        }
    }
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        M_UserInfo myuser = buser.GetLogin();
        double money = DataConverter.CDouble(TxtExp.Text);
        // Accepts only a positive amount that does not exceed the current purse.
        if (money > 0 && myuser.Purse >= money)
        {
            // For example, with a rate of 2 money to 5 dummy purse, spending 10 gives 10 * 5 / 2 =
            // 25.
            double dummyPurse = money * SiteConfig.UserConfig.MoneyExchangeDummyPurseByDummyPurse / SiteConfig.UserConfig.MoneyExchangeDummyPurseByMoney;
            myuser.Purse = myuser.Purse - money;
            myuser.DummyPurse = myuser.DummyPurse + dummyPurse;
            // Both history writes happen only when the user update succeeds; a failed update shows
            // no message.
            if (buser.UpDateUser(myuser))
            {
                M_UserExpDomP uepHis = new M_UserExpDomP();
                uepHis.UserID = myuser.UserID;
                uepHis.Operator = myuser.UserID;
                uepHis.OperatorIP = Request.UserHostAddress;
                // The score stores the spent money negated and cut to a whole number, so 12.5 is
                // recorded as -12.
                uepHis.Score = 0 - (int)money;
                uepHis.HisTime = System.DateTime.Now;
                uepHis.Detail = "使用资金" + money + "元兑换虚拟钱包金额" + dummyPurse + "元金额";
                B_History.GetInsert(uepHis);
                //写消费记录
                B_CompleteHistory BCom = new B_CompleteHistory();
                M_CompleteHistory ComTransaction = new M_CompleteHistory();
                ComTransaction.AddTime = DateTime.Now;
                ComTransaction.CouType = "充值";
                // The consumption record holds the credited dummy-purse amount, not the money
                // spent.
                ComTransaction.BidPrice = dummyPurse;
                ComTransaction.BidType = 1;
                ComTransaction.ComeType = 0;
                ComTransaction.Remark = "使用" + money + "元充值" + dummyPurse + "宝点";
                ComTransaction.UserId = buser.GetLogin().UserID;
                BCom.GetInsert(ComTransaction);
                function.WriteSuccessMsg("使用资金兑换虚拟钱包金额成功！", "/User/Info/UserInfo.aspx");
            }
        }
        else
        {
            function.WriteErrMsg("输入的资金额不正确，或你的资金不足","/User/Info/ExchangeDP.aspx");
        }
    }
}
