/*
 * Shows one validity-period history record, chosen by the PID query value, to the logged-in user
 * who owns it. Page_Load checks the id, loads the record and fills the labels through RepNodeBind.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Components;

namespace EvreTix.WebSite.User.Info
{
    public partial class ViewPeriodHis : System.Web.UI.Page
    {
        B_User buser = new B_User();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                buser.CheckIsLogin();
                EvreTix.Model.M_UserInfo mu = buser.GetLogin();
                Label2.Text = SiteConfig.SiteInfo.SiteName;
                Label1.Text = mu.UserName;
                // A missing or non-positive PID redirects to ExpHis.aspx with an error.
                int id = DataConverter.CLng(Request.QueryString["PID"]);
                if (id <= 0)
                {
                    function.WriteErrMsg("缺少必要参数！", "ExpHis.aspx");
                    return;
                }
                else
                {
                    EvreTix.Model.M_ValidityPeriod mvinfo = B_History.GetPeriodHis(id);
                    // The record is bound only when its UserID matches the logged-in user;
                    // otherwise the labels stay empty and no message is shown.
                    if (mvinfo.UserID == mu.UserID) RepNodeBind(mvinfo);
                }
            }
        }
        private void RepNodeBind(EvreTix.Model.M_ValidityPeriod info)
        {
            LblOperDate.Text = info.OperDate.ToString();
            LblOperatorIP.Text = info.OperatorIP;
            LblCount.Text = info.DayCount.ToString();
            LblDetail.Text = info.PDetail;
            // Operator holds a user id, so a second lookup turns it into a user name for display.
            LblOperator.Text = buser.GetUserByUserID(info.Operator).UserName;
        }
    }
}
