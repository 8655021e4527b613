/*
 * Shows one point-transaction record, chosen by the PID query value, to the logged-in user on
 * first load. The record is bound to the labels only when its owner matches the current user;
 * otherwise the page shows just the site and user names.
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
using EvreTix.Components;
using EvreTix.Model;

namespace EvreTix.WebSite.User.Info
{
    public partial class ViewPointHis : System.Web.UI.Page
    {
        B_User buser = new B_User();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                buser.CheckIsLogin();
                M_UserInfo myuser = buser.GetLogin();
                Label2.Text = SiteConfig.SiteInfo.SiteName;
                Label1.Text = myuser.UserName;
                // A missing or non-positive PID sends the user back to ExpHis.aspx with an error
                // before any record lookup.
                int id = DataConverter.CLng(Request.QueryString["PID"]);
                if (id <= 0)
                {
                    function.WriteErrMsg("缺少必要参数！", "ExpHis.aspx");
                    return;
                }
                M_PointTrans pHis = B_History.GetPointHis(id);
                if (pHis.UserID == myuser.UserID) RepNodeBind(pHis);
            }
        }

        private void RepNodeBind(M_PointTrans info)
        {
            LblOperDate.Text = info.OperDate.ToString();
            LblOperatorIP.Text = info.OperatorIP;
            LblCount.Text = info.UserPoint.ToString();
            LblDetail.Text = info.Detail;
            // Resolves the operator's user ID to a display name with a second user lookup.
            LblOperator.Text = buser.GetUserByUserID(info.Operator).UserName;
        }
    }
}
