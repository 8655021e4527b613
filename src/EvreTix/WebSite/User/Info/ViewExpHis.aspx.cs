/*
 * Shows one experience-history record chosen by the PID query value after the login check, filling
 * the detail labels only when the record's UserID matches the logged-in user.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

namespace EvreTix.WebSite.User.Info
{
    public partial class ViewExpHis : System.Web.UI.Page
    {
        B_User buser = new B_User();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                buser.CheckIsLogin();//检查是否登录
                M_UserInfo mu = buser.GetLogin();
                LblSiteName.Text = EvreTix.Components.SiteConfig.SiteInfo.SiteName;
                lblUserName.Text = mu.UserName;
                int ID = DataConverter.CLng(Request.QueryString["PID"]);
                // A zero or negative id stops here with an error message that points back to
                // ExpHis.aspx.
                if (ID <= 0)
                {
                    function.WriteErrMsg("缺少必要参数！", "ExpHis.aspx");
                    return;
                }
                M_UserExpHis expHis = B_History.GetExpHis(ID);
                // A record owned by another user leaves every label unset rather than raising an
                // error.
                if (expHis.UserID == mu.UserID) RepNodeBind(expHis);

            }

        }

        private void RepNodeBind(M_UserExpHis info)
        {
            LblOperDate.Text = info.HisTime.ToString();
            LblOperatorIP.Text = info.OperatorIP;
            LblCount.Text = info.score.ToString();
            LblDetail.Text = info.detail;
            // The operator is stored as a user id and turned into a name through a second lookup.
            LblOperator.Text = buser.GetUserByUserID(info.Operator).UserName;
        }
    }
}
