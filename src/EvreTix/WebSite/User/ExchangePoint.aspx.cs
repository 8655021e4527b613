/*
 * Lets the logged-in user turn purse money or experience into points, each at its own configured
 * ratio. Page_Load runs on the first request only. It checks the login, fills the labels and
 * disables whichever conversion has a zero on either side of its ratio. EBtnSubmit_Click reloads
 * the user and applies each checked conversion. It saves the user through UpDateUser and, only
 * after that save succeeds, writes the history records. Both handlers share the page-level B_User
 * instance.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.BLL;
using EvreTix.Components;

namespace EvreTix.WebSite.User
{
    public partial class ExchangePoint : System.Web.UI.Page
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
                M_UserInfo mu = buser.GetLogin();
                LblUser.Text = mu.UserName;
                string PointName = SiteConfig.UserConfig.PointName;//点券名称
                string PointUnit = SiteConfig.UserConfig.PointUnit;//点券单位
                LitPointName.Text = PointName;
                LitPointName2.Text = PointName;
                LitPointName3.Text = PointName;
                LitPointName4.Text = PointName;
                LitPointName5.Text = PointName;
                LblUserPoint.Text = mu.UserPoint.ToString() + PointUnit;
                LblBalance.Text = mu.Purse.ToString() + "元";
                LblUserExp.Text = mu.UserExp.ToString();
                // A conversion counts as set up only when both parts of its ratio are non-zero; a
                // zero on either side marks it as not configured.
                bool IsusebalancePointConvert = SiteConfig.UserConfig.MoneyExchangePointByMoney != 0 && SiteConfig.UserConfig.MoneyExchangePointByPoint != 0;
                bool IsUseexpPointConvert = SiteConfig.UserConfig.UserExpExchangePointByExp != 0 && SiteConfig.UserConfig.UserExpExchangePointByPoint != 0;

                if (!IsusebalancePointConvert && !IsUseexpPointConvert)
                {
                    TxtBalance.Enabled = false;
                    TxtExp.Enabled = false;
                    RblBalance.Enabled = false;
                    RblExp.Enabled = false;
                    EBtnSubmit.Enabled = false;
                    LblMoneyRate.Text = "没设置，无效";
                    LblExpRate.Text = "没设置，无效";
                }
                else
                {
                    // When only the experience route is configured, RblExp is pre-checked so the
                    // form opens on the option that can be used.
                    if (!IsusebalancePointConvert)
                    {
                        RblExp.Checked = true;
                        RblBalance.Enabled = false;
                        TxtBalance.Enabled = false;
                        LblMoneyRate.Text = "没设置，无效";
                    }
                    else
                    {
                        // Shows the ratio as money per points, e.g. ByMoney 1 and ByPoint 10
                        // display as 1元/10 followed by the point unit.
                        LblMoneyRate.Text = SiteConfig.UserConfig.MoneyExchangePointByMoney + "元/" + SiteConfig.UserConfig.MoneyExchangePointByPoint + PointUnit;
                    }
                    if (!IsUseexpPointConvert)
                    {
                        RblExp.Enabled = false;
                        TxtExp.Enabled = false;
                        LblExpRate.Text = "没设置，无效";
                    }
                    else
                    {
                        LblExpRate.Text = SiteConfig.UserConfig.UserExpExchangePointByExp + "分/" + SiteConfig.UserConfig.UserExpExchangePointByPoint + PointUnit;
                    }
                }
            }
        }
        protected void EBtnSubmit_Click(object sender, EventArgs e)
        {
            // The user record is fetched again on each click, so the balance checks below use
            // stored values rather than what the labels showed.
            M_UserInfo mu = buser.GetLogin();
            string PointName = SiteConfig.UserConfig.PointName;//点券名称
            string PointUnit = SiteConfig.UserConfig.PointUnit;//点券单位
            // The two options are tested with separate if statements rather than else-if, so each
            // checked option is processed in turn.
            if (RblBalance.Checked)
            {
                double pmoney = DataConverter.CDouble(TxtBalance.Text);
                // The amount must be positive and no larger than Purse; otherwise an error message
                // redirects back to this page.
                if (pmoney > 0 && mu.Purse >= pmoney)
                {
                    // Worked example: ByPoint 10, ByMoney 1 and pmoney 5 give 50 points; the
                    // amount is not floored, so fractional money yields fractional points.
                    double ppoint = (pmoney * SiteConfig.UserConfig.MoneyExchangePointByPoint / SiteConfig.UserConfig.MoneyExchangePointByMoney);
                    mu.Purse -= pmoney;
                    mu.UserPoint += ppoint;
                    // History and the success message follow only a true result from UpDateUser;
                    // on false the handler writes neither.
                    if (buser.UpDateUser(mu))
                    {
                        //创建点券历史
                        M_PointTrans PHis = new M_PointTrans();
                        PHis.UserID = mu.UserID;
                        PHis.Operator = mu.UserID;
                        PHis.UserPoint = ppoint;
                        PHis.OperatorIP = Request.UserHostAddress;
                        PHis.Detail = "使用资金" + pmoney + "元兑换" + ppoint + PointUnit + PointName;
                        B_History.AddPointHis(PHis);
                        function.WriteSuccessMsg("使用资金兑换" + PointName + "成功！", "/User/Info/UserInfo.aspx");
                    }
                }
                else
                {
                    function.WriteErrMsg("输入的资金额不正确，或你的资金不足", "/User/ExchangePoint.aspx");
                }
            }
            if (RblExp.Checked)
            {
                // Experience is floored before use, e.g. 12.7 becomes 12 so the integer
                // subtraction below is exact, while 0.5 floors to 0 and is rejected.
                double expch = Math.Floor(DataConverter.CDouble(TxtExp.Text));
                if (expch > 0 && mu.UserExp >= expch)
                {
                    // Worked example: ByPoint 1, ByExp 10 and expch 25 give 2.5 points.
                    double ppoint = (expch * SiteConfig.UserConfig.UserExpExchangePointByPoint / SiteConfig.UserConfig.UserExpExchangePointByExp);
                    mu.UserExp = (int)(mu.UserExp - expch);
                    mu.UserPoint += ppoint;
                    if (buser.UpDateUser(mu))
                    {
                        //创建点券历史
                        M_PointTrans PHis = new M_PointTrans();
                        PHis.UserID = mu.UserID;
                        PHis.Operator = mu.UserID;
                        PHis.UserPoint = ppoint;
                        PHis.OperatorIP = Request.UserHostAddress;
                        PHis.Detail = "使用积分" + expch + "分兑换" + ppoint + PointUnit + PointName;
                        // The experience route writes two records, a point-history entry here and
                        // an experience-history entry below.
                        B_History.AddPointHis(PHis);
                        //创建历史记录
                        M_UserExpHis ExpHis = new M_UserExpHis();
                        ExpHis.UserID = mu.UserID;
                        ExpHis.Operator = mu.UserID;
                        ExpHis.OperatorIP = Request.UserHostAddress;
                        // The spent experience is stored as a negative score, e.g. 25 spent is
                        // recorded as -25.
                        ExpHis.score = (int)-expch;
                        ExpHis.detail = "使用积分" + expch + "分兑换" + ppoint + PointUnit + PointName;
                        B_History.AddExpHis(ExpHis);//兑换积分记录

                        function.WriteSuccessMsg("使用积分兑换" + PointName + "成功！", "/User/Info/UserInfo.aspx");

                    }
                }
                else
                {
                    function.WriteErrMsg("输入的积分额不正确，或你的积分不足", "/User/ExchangePoint.aspx");
                }
            }
        }
    }
}
