/*
 * Lists the logged-in user's payment records in the Egv grid, with paging, select-all, batch
 * delete and single-row delete. Every change ends in RepNodeBind, which queries the records again
 * and rebinds, because the data source is not kept between postbacks. GetStatus and GetCStatus are
 * called from the grid markup and turn column values into coloured HTML marks.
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
    public partial class Payment : System.Web.UI.Page
    {
        B_Payment bll = new B_Payment();
        B_User buser = new B_User();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                buser.CheckIsLogin();
                LblSiteName.Text = SiteConfig.SiteInfo.SiteName;
                this.RepNodeBind();
            }

        }

        #region 绑定节点信息
        /// <summary>
        /// 绑定节点信息
        /// </summary>
        private void RepNodeBind()
        {
            M_UserInfo mu = buser.GetLogin();
            Egv.DataSource = bll.GetUserPayment(mu.UserID);
            // DataKeyNames is set before DataBind so DataKeys[i] holds each row's PaymentID for
            // the batch delete.
            Egv.DataKeyNames = new string[] { "PaymentID" };
            Egv.DataBind();
        }
        #endregion
        #region 列表按钮点击
        /// <summary>
        /// 列表
        /// </summary>
        protected void Egv_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Paging only moves the index and rebinds; the rows for the new page come from the
            // fresh query.
            Egv.PageIndex = e.NewPageIndex;
            this.RepNodeBind();
        }
        /// <summary>
        /// 全选
        /// </summary>
        protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Only the rows on the current grid page are visited, so select-all affects just that
            // page.
            for (int i = 0; i < Egv.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)Egv.Rows[i].FindControl("chkSel");
                cb.Checked = CheckBox2.Checked;
            }
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        protected void btnDeleteAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Egv.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)Egv.Rows[i].FindControl("chkSel");
                if (cb.Checked)
                {
                    // DataKeys and Rows share the same index, so key i belongs to the checkbox in
                    // row i.
                    int id = Convert.ToInt32(Egv.DataKeys[i].Value);
                    bll.Del(id);
                }
            }
            // The grid is rebound once after all deletions so the deleted rows disappear.
            this.RepNodeBind();
        }
        /// <summary>
        /// 删除节点
        /// </summary>
        protected void Lnk_Click(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Del")
            {
                string id = e.CommandArgument.ToString();
                // The command argument is converted with CLng and deleted by that id, then the
                // grid is refreshed.
                bll.Del(DataConverter.CLng(id));
                this.RepNodeBind();
            }
        }
        #endregion
        #region 对 状态|标签|描述 特殊处理
        /// <summary>
        /// 状态
        /// </summary>
        /// <returns></returns>
        public string GetStatus(string status)
        {
            // Only the exact string "3" shows a green check; any other value, including null,
            // shows a red cross.
            if (status == "3")
                return "<font color=green>√</font>";
            else
                return "<font color=red>×</font>";
        }
        /// <summary>
        /// 是否结算
        /// </summary>
        /// <param name="cstatus"></param>
        /// <returns></returns>
        public string GetCStatus(string cstatus)
        {
            // The settlement flag arrives as a string and is turned into a bool by CBool before
            // choosing the mark.
            if (DataConverter.CBool(cstatus))
                return "<font color=green>√</font>";
            else
                return "<font color=red>×</font>";
        }
        #endregion
    }
}
