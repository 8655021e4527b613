/*
 * On first load, deletes one record from a user-model table, but only when that record belongs to
 * the logged-in user, then redirects back to the list for the same model.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.Components;

using EvreTix.Common;
 
using EvreTix.BLL;
using EvreTix.Model;

namespace EvreTix.WebSite.User
{
    public partial class DelModelInfo : System.Web.UI.Page
    {
        B_User buser = new B_User();
        B_Model bmodel = new B_Model();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                buser.CheckIsLogin();
                int ModelID = string.IsNullOrEmpty(Request.QueryString["ModelID"]) ? 0 : DataConverter.CLng(Request.QueryString["ModelID"]);
                int ID = string.IsNullOrEmpty(Request.QueryString["ID"]) ? 0 : DataConverter.CLng(Request.QueryString["ID"]);
                M_ModelInfo mim = bmodel.GetModelById(ModelID);
                // The rows for ID are filtered by the current UserID, and the delete runs only on
                // a match. With no match the delete is skipped without any message, and the
                // redirect still happens.
                if (buser.GetUserModeInfo(mim.TableName, ID, 1).Select("UserID=" + buser.GetLogin().UserID).Length > 0)
                    buser.DelModelInfo2(mim.TableName, ID, 1);
                Response.Redirect("ModelInfoList.aspx?ModelID=" + ModelID.ToString());
            }

        }
    }
}
