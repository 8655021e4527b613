/*
 * Converts the logged-in user's experience into purse money at the PointExp to PointMoney ratio.
 * Page_Load checks the login, shows the balances and the rate, and disables submit when either
 * part of the ratio is zero. EBtnSubmit_Click reloads the user, checks the amount and saves the
 * new balances. Only after a successful save does it record the spent experience in the history.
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

public partial class User_Info_ExchangeIntegral : System.Web.UI.Page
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
            LblBalance.Text = mu.Purse.ToString() + "元";
            LblUserExp.Text = mu.UserExp.ToString();
            bool IsUsePointConvert = SiteConfig.UserConfig.PointExp != 0 && SiteConfig.UserConfig.PointMoney != 0;
            if (IsUsePointConvert)
            {
                LblExpRate.Text = SiteConfig.UserConfig.PointExp + "分/" + SiteConfig.UserConfig.PointMoney + "元";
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
        M_UserInfo mu = buser.GetLogin();
        double PExp = DataConverter.CDouble(TxtExp.Text);
        // The amount must be positive and within the user's experience; otherwise an error
        // redirects back to this page.
        if (PExp > 0 && mu.UserExp >= PExp)
        {
            // Worked example: PointExp 100, PointMoney 1 and PExp 250 give 2.5 added to Purse.
            double pmoney = (PExp * SiteConfig.UserConfig.PointMoney / SiteConfig.UserConfig.PointExp);
            mu.UserExp = (int)(mu.UserExp - PExp);
            mu.Purse += pmoney;
            if (buser.UpDateUser(mu))
            {
                //创建历史记录
                M_UserExpHis ExpHis = new M_UserExpHis();
                ExpHis.UserID = mu.UserID;
                ExpHis.Operator = mu.UserID;
                ExpHis.OperatorIP = Request.UserHostAddress;
                // The experience spent is stored as a negative score in the history record.
                ExpHis.score = (int)-PExp;
                ExpHis.detail = "使用积分" + PExp + "分兑换" + pmoney + "元金额";
                B_History.AddExpHis(ExpHis);//兑换积分记录
                function.WriteSuccessMsg("使用积分兑换金额成功！", "/User/Info/UserInfo.aspx");
            }
        }
        else
        {
            function.WriteErrMsg("输入的积分额不正确，或你的积分不足", "/User/Info/ExchangeIntegral.aspx");
        }
    } 
}
