/*
 * Shows a logged-in user's invitation records and rebate income, and lets the user move that
 * income into the purse. On first load, GetUpdata flags invitees who have orders, Bind pages the
 * invitation list, the counts are filled and GetMyMoney sums the rebate. btnRe_Click recomputes
 * the rebate with GetIncome, adds it to the purse and marks the records with GetUpdateSet. It
 * writes a history entry only when both steps succeed, and it subtracts the amount again if the
 * marking fails.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class User_Info_MyGetMoney : System.Web.UI.Page
{
    B_InviteRecord binv = new B_InviteRecord();
    B_User buser = new B_User();
    B_UserOrderList buserorderlist = new B_UserOrderList();
    B_Group bgroup = new B_Group();
    B_OrderList borderlist = new B_OrderList();
    protected void Page_Load(object sender, EventArgs e)
    {
        // GetPath hands the full current URL, query included, to CheckIsLogin.
        buser.CheckIsLogin(GetPath());
        LblSiteName.Text = EvreTix.Components.SiteConfig.SiteInfo.SiteName;
        if (!Page.IsPostBack)
        {
            M_UserInfo mu = buser.GetLogin();
            // GetUpdata runs before Bind and the counts, so the list and the valid count show the
            // flags it has just changed.
            GetUpdata();//更新是否已验证
            //绑定数据
            Bind();
            lblCountNum.Text = binv.GetCountNum(mu.UserID).ToString();
            lblCountIsVal.Text = binv.GetCountIsVal(mu.UserID).ToString();
            GetMyMoney();

        }
    }
    /// <summary>
    /// Walks the user's records with isReset 0 and calls GetUpdateVali(1, id) on each one whose
    /// invited user exists, has Status 0 and has at least one row in either order list.
    /// </summary>
    private void GetUpdata()
    {
        DataTable dt = binv.GetSelecByResetAndUser(0, buser.GetLogin().UserID);
        if (dt != null && dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                int id = DataConverter.CLng(dr["id"]);
                string recommuserId = dr["RecommUserId"].ToString();
                int isVal = DataConverter.CLng(dr["isValid"]);
                int isReset = DataConverter.CLng(dr["isReset"]);
                // Only rows whose isValid and isReset are both 0 are examined, so rows already
                // flagged are skipped.
                if (isVal == 0 && isReset == 0)
                {
                    M_UserInfo mu = buser.GetUserByUserID(DataConverter.CLng(recommuserId));
                    if (mu != null && mu.UserID > 0 && mu.Status == 0)
                    {
                        DataTable eodt = buserorderlist.GetUserlist(mu.UserName, 4);//充值的订单
                        DataTable nodt = borderlist.GetUserlist(mu.UserName, 4);//推广的订单
                        if ((eodt != null && eodt.Rows.Count > 0) || (nodt != null && nodt.Rows.Count > 0))
                        {
                            binv.GetUpdateVali(1, id);
                        }
                    }
                }
            }
        }

    }
    /// <summary>
    /// When no records match, lblIncome keeps its current text, and hfRemoney copies that text in
    /// either case.
    /// </summary>
    public void GetMyMoney()
    {
        M_UserInfo mu = buser.GetLogin();
        //获取当前用户所推荐用户的注册量
        DataTable dt = binv.GetSelecByResetAndUser(0, mu.UserID, 1);
        if (dt != null && dt.Rows.Count > 0)
        {
            lblIncome.Text = GetIncome(dt).ToString();
        }
        hfRemoney.Value = lblIncome.Text;
    }
    /// <summary>
    /// Adds RebateRate times Ordersamount for every order of every invited user in dt, across both
    /// order lists. For example, a rate of 0.05 with orders of 100 and 200 gives 15.
    /// </summary>
    private double GetIncome(DataTable dt)
    {
        double income = 0;
        if (dt != null && dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                //根据用户获取当前订单
                M_UserInfo nmu = buser.GetUserByUserID(DataConverter.CLng(dr["RecommUserId"]));
                // The rate comes from the invited user's group, not from the current user's group.
                M_Group mg = bgroup.GetByID(nmu.GroupID);
                //充值的订单
                DataTable eodt = buserorderlist.GetUserlist(nmu.UserName, 4);
                //推广的订单
                DataTable nodt = borderlist.GetUserlist(nmu.UserName, 4);
                if (eodt != null && eodt.Rows.Count > 0)
                {
                    foreach (DataRow dr1 in eodt.Rows)
                    {
                        income += mg.RebateRate * DataConverter.CDouble(dr1["Ordersamount"]);
                    }

                }
                if (nodt != null && nodt.Rows.Count > 0)
                {
                    foreach (DataRow dr2 in nodt.Rows)
                    {
                        // This list's amounts are converted with CFloat, while the other list uses
                        // CDouble, before being added to the double total.
                        income += (mg.RebateRate) * DataConverter.CFloat(dr2["Ordersamount"]);
                    }
                }

            }
        }
        return income;
    }
    /// <summary>
    /// Returns an empty string when the id does not resolve to a user with a positive UserID.
    /// </summary>
    public string GetName(string userid)
    {
        M_UserInfo mu = buser.GetUserByUserID(DataConverter.CLng(userid));
        if (mu != null && mu.UserID > 0)
        {
            return mu.UserName;
        }
        else
        {
            return "";
        }
    }
    private string GetPath()
    {
        string url;
        url = "http://" + Request.ServerVariables["HTTP_HOST"] +
       Request.ServerVariables["PATH_INFO"] + "?" +
      Request.ServerVariables["QUERY_STRING"];
        // When the query string is empty, the lone trailing question mark is removed.
        if (url.EndsWith("?"))
            url = url.Substring(0, url.Length - 1);
        return url;
    }
    /// <summary>
    /// Any value other than "0", null included, maps to yes.
    /// </summary>
    public string GetisVal(string isVal)
    {
        if (isVal == "0")
        {
            return "否";
        }
        else
        {
            return "是";
        }
    }
    /// <summary>
    /// 分页绑定数据列表
    /// </summary>
    private void Bind()
    {
        // The page number comes from the posted DropDownList1 value when one exists, and from the
        // CurrentPage query value otherwise; anything below 1 becomes 1.
        int currentpage;
        if (Request.Form["DropDownList1"] != null)
        {
            currentpage = DataConverter.CLng(Request.Form["DropDownList1"]);
        }
        else
        {
            currentpage = DataConverter.CLng(Request.QueryString["CurrentPage"]);
        }
        if (currentpage <= 0)
        {
            currentpage = 1;
        }
        //获取是否重置的为null的所有
        DataTable dt = binv.GetSelecByResetAndUser(0, buser.GetLogin().UserID);
        if (dt != null && dt.Rows.Count > 0)
        {

            content.Visible = true;
            nocontent.Visible = false;
            PagedDataSource objPds1 = new PagedDataSource();//核心控件
            objPds1.DataSource = dt.DefaultView;
            objPds1.AllowPaging = true;
            // A posted txtPage overrides a txtPage from the query string; with neither,
            // PagedDataSource keeps its default page size.
            if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
            {
                objPds1.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
            }
            if (Request.Form["txtPage"] != null && Request.Form["txtPage"] != "")
            {
                objPds1.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
            }
            objPds1.CurrentPageIndex = currentpage - 1;
            // When one page holds every row, the first page is forced. For example, PageSize 10
            // with 8 rows shows page 1 whatever page was requested.
            if (dt != null && objPds1.PageSize >= dt.Rows.Count)
            {
                objPds1.CurrentPageIndex = 0;
                currentpage = 1;
            }
            repf.DataSource = objPds1;
            repf.DataBind();
            Allnum.Text = dt.Rows.Count.ToString();
            int Pagecountnum = objPds1.PageCount;   //总共有多少页
            // Nextpage carries the link to Uppage, and Downpage carries the link to Nextpagenum.
            int Uppage = currentpage - 1; //上一页
            int Nextpagenum = currentpage + 1;  //下一页
            int Endpagnum = Pagecountnum;  //尾页

            // On the last page, such as page 3 of 3, the Downpage link becomes plain text; on page
            // 1, Nextpage does the same.
            if (Pagecountnum <= currentpage)
            {
                Nextpagenum = Pagecountnum;
                Downpage.Enabled = false;
            }
            else
            {
                Downpage.Enabled = true;
            }
            if (Uppage <= 0)
            {
                Uppage = 0;
                Nextpage.Enabled = false;
            }
            else
            {
                Nextpage.Enabled = true;
            }
            // The first-page link passes Currentpage=0, which the clamp above turns into page 1.
            Toppage.Text = "<a href=?Currentpage=0&txtPage=" + objPds1.PageSize + ">首页</a>";
            if (Nextpage.Enabled)
            {
                Nextpage.Text = "<a href=?Currentpage=" + Uppage.ToString() + "&txtPage=" + objPds1.PageSize + ">上一页</a>";
            }
            else
            {
                Nextpage.Text = "上一页";
            }
            if (Downpage.Enabled)
            {
                Downpage.Text = "<a href=?Currentpage=" + Nextpagenum.ToString() + "&txtPage=" + objPds1.PageSize + ">下一页</a>";
            }
            else
            {
                Downpage.Text = "下一页";
            }
            Endpage.Text = "<a href=?Currentpage=" + Endpagnum.ToString() + "&txtPage=" + objPds1.PageSize + ">尾页</a>";
            Nowpage.Text = currentpage.ToString();
            PageSize.Text = Pagecountnum.ToString();
            txtPage.Text = objPds1.PageSize.ToString();
            // The drop-down is refilled with 1 through PageCount and set to the current page, so
            // its posted value drives currentpage on the next Bind.
            DropDownList1.Items.Clear();
            for (int i = 1; i <= Pagecountnum; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
            for (int i = 0; i < DropDownList1.Items.Count; i++)
            {
                if (DropDownList1.Items[i].Value == Nowpage.Text)
                {
                    DropDownList1.SelectedValue = Nowpage.Text;
                    break;
                }
            }
        }
        else
        {
            content.Visible = false;
            nocontent.Visible = true;
        }
    }
    /// <summary>
    /// Rebinding here picks up the newly posted txtPage value as the page size.
    /// </summary>
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        ViewState["page"] = "1";
        Bind();
    }

    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        Bind();
    }
    protected void btnRe_Click(object sender, EventArgs e)
    {
        M_UserInfo mu = buser.GetLogin();
        // The rebate is recomputed from current data at click time rather than read from lblIncome
        // or hfRemoney.
        double rebate = GetIncome(binv.GetSelecByResetAndUser(0, mu.UserID, 1));
        bool b = buser.AddPurse(mu.UserID, rebate);
        // The history entry is built up front with Operator 0, but it is inserted only when both
        // the purse credit and the record update succeed.
        M_UserExpDomP mex = new M_UserExpDomP();
        mex.UserID = mu.UserID;
        mex.Operator = 0;
        mex.Detail = "推广返利增加资金:" + rebate;
        mex.Score = rebate;
        mex.OperatorIP = Request.UserHostAddress;
        mex.HisTime = System.DateTime.Now;
        if (b)
        {
            bool bvl = binv.GetUpdateSet(mu.UserID, 1);
            if (bvl)
            {
                B_History.GetInsert(mex);
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('转入成功!')</script>");
                Bind();
            }
            else
            {
                // The marking failed after the purse was credited, so the same amount is passed
                // negated to AddPurse to take the credit back.
                buser.AddPurse(mu.UserID, -rebate);
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('转入失败!')</script>");
            }
        }
        else
        {
            ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('转入失败!')</script>");
        }

    }
}
