/*
 * Shows the logged-in user's certificate image on first load. It does so only when the user's
 * State is neither 0 nor 1 and CerificateLogo is non-empty. State 0 and State 1 each stop with
 * their own error message, and any other State value goes on to the logo check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.Model;
public partial class User_Info_Certificate : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            B_User buser = new B_User();
            M_UserInfo mu = buser.GetLogin();
            if (mu.State == 0)
            {
                function.WriteErrMsg("未通过认证，添加证书并通过审核后才能显示，返回上一页进行添加认证");
                return;
            }
            else if (mu.State == 1)
            {
                function.WriteErrMsg("证书正在审核中.......");
                return;
            }
            else
            {
                // An empty logo path gets an error even when State has moved past 1, so Image1 is
                // only given a URL when there is one to show.
                if (mu.CerificateLogo.Length == 0)
                {
                    function.WriteErrMsg("您未通过证书审核");
                    return;
                }
                Image1.ImageUrl = mu.CerificateLogo;
            }
        }
    }
}
