/*
 * Lets a logged-in user buy a package. On first load, the package named by the id query value is
 * shown and its id is kept in the hiden field. On submit, the package is reloaded from that field,
 * the purse is charged, the dummy purse is credited, the user is saved and a history row is
 * inserted. Balances and the user name are refreshed on every request, postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class User_Info_BuyPaibao : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_Package bpackage = new B_Package();
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断用户是否已经登录
        buser.CheckIsLogin();
        LblSiteName.Text = EvreTix.Components.SiteConfig.SiteInfo.SiteName;
        if (!this.IsPostBack)
        {
            // The query id is read only on the first load; on postbacks the purchase handler gets
            // the id from hiden instead.
            int id = DataConverter.CLng(Request.QueryString["id"]);
            M_Package p = bpackage.GetSelect(id);
            txt_Timg.Text = "<img src=\"/" + p.Timg + "\" />";
            txt_bili.Text = p.Tform.ToString() + "/" + p.Ito.ToString();
            txt_Tinfo.Text = p.Tinfo;
            txt_Tname.Text = p.Tname;
            hiden.Value = id.ToString();
            // Fixing the control ID to hiden lets EBtnSubmit_Click read its posted value as
            // Request.Form["hiden"].
            hiden.ID = "hiden";
        }
        M_UserInfo mu = buser.GetLogin();
        Label1.Text = mu.Purse.ToString();
        Label2.Text = mu.DummyPurse.ToString();
        lblUserName.Text = mu.UserName;
    }
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        int num = DataConverter.CLng(Bnum.Text);
        if (num < 1)
        {
            EvreTix.Common.function.Alert("购买数量不能为小于1!");
            return;
        }
        int id = DataConverter.CLng(Request.Form["hiden"]);
        M_Package p = bpackage.GetSelect(id);
        // Both amounts scale with the quantity: with Tform 10, Ito 12 and num 3, Money is 30 and
        // WebMoney is 36.
        int Money = p.Tform * num;//需要的钱
        int WebMoney = p.Ito * num;//充值多少钱
        M_UserInfo mu = buser.GetLogin();
        // The purchase goes through only when the purse would not drop below zero, so spending the
        // exact balance is allowed.
        if ((mu.Purse - Money) >= 0)
        {
            mu.Purse = mu.Purse - Money;
            mu.DummyPurse = mu.DummyPurse + WebMoney;
            buser.UpDateUser(mu);
            B_CompleteHistory bch = new B_CompleteHistory();
            M_CompleteHistory mch = new M_CompleteHistory() { AddTime = DateTime.Now, CouType = "充值", BidPrice = WebMoney, BidType = 1, ComeType = 0, Remark = "使用" + Money + "元充值" + WebMoney + "宝点" };
            mch.UserId = buser.GetLogin().UserID;
            bch.GetInsert(mch);
            Response.Write("<script>alert('购买成功!');location.href='MyPaibao.aspx';</script>");
        }
        else
        {
            function.WriteErrMsg("您没有足够的资金购买此套餐！");
        }
    }
}
