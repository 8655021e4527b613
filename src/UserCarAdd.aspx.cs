/*
 * Adds the txtPunch query value to the logged-in user's punch value on every request, including
 * postbacks. It writes a success text only when the update reports success; a missing or
 * non-positive value does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.BLL;
using EvreTix.Common;

public partial class User_Info_UserCarAdd : System.Web.UI.Page
{
    B_User buser = new B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        int txtPunch = DataConverter.CLng(Request.QueryString["txtPunch"]);
        if (txtPunch > 0)
        {
            if (buser.UpdatePunch(buser.GetLogin().UserID, txtPunch))
            {
                Response.Write("添加成功");
            }
        }
    }
}
