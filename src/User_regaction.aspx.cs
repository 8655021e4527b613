/*
 * Collects three security questions and answers for the logged-in user's game account. On first
 * load, a user who already has a row from GetGameGhUID is redirected to the success page;
 * otherwise the form stays. The submit handler stores the chosen questions, the answers and the
 * custom question texts. Each drop-down shows or hides its own row for writing a custom question.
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
using EvreTix.Common;
using EvreTix.Model;

public partial class User_user_regaction : System.Web.UI.Page
{
    B_User user = new B_User();
    B_Game_GHUser bgg = new B_Game_GHUser();
    B_Game_GuserInfo info = new B_Game_GuserInfo();
    M_UserInfo uinfo = new M_UserInfo();
    /// <summary>
    /// Set on first load to the logged-in user's ID. On postbacks it keeps its default of zero,
    /// because each request uses a new page instance.
    /// </summary>
    public int UID;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            user.CheckIsLogin();
            uinfo = user.GetLogin();
            Label1.Text = uinfo.UserName;

            DataTable dt = bgg.GetGameGhUID(user.GetLogin().UserID);
            UID = user.GetLogin().UserID;
            // A null table skips both the redirect and the query-string check.
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    Response.Redirect("../SucceedInfo.aspx");
                }
                else
                {
                    if (!string.IsNullOrEmpty(Request.QueryString["menu"]) && Request.QueryString["menu"] == "none")
                    {
                        return;
                    }
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        M_Game_GuserInfo model = new M_Game_GuserInfo();
        model.Uid = user.GetLogin().UserID;
        model.QuestionOne = dropq1.SelectedValue;
        model.Questiontwo = dropq2.SelectedValue;
        model.QuestionOnethree = dropq3.SelectedValue;
        model.AnswerOne = txta1.Text;
        model.AnswerOnetwo = txta2.Text;
        model.AnswerOnethree = txta3.Text;
        model.CustomquestionOne = txtz1.Text;
        model.Customquestiontwo = txtz2.Text;
        model.CustomquestionOnethree = txtz3.Text;
        // Each drop-down is compared with the placeholder value; if any of the three is still on
        // it, nothing is stored and an alert sends the user back to this page.
        if (dropq1.SelectedValue == "请选择一个问题" || dropq2.SelectedValue == "请选择一个问题" || dropq3.SelectedValue == "请选择一个问题")
        {
            function.JsAlert("请选择问题", "User_regaction.aspx");
        }
        else
        {
            // On success the user is sent to the head-photo page; on failure, back to this form.
            bool a = info.AddAnswer(model);
            if (a)
            {
                function.JsAlert("添加成功！", "../User_HeadPhoto.aspx");
            }
            else
            {
                function.JsAlert("添加失败！", "User_regaction.aspx");
            }
        }
    }
    protected void dropq1_SelectedIndexChanged(object sender, EventArgs e)
    {
        string a = dropq1.SelectedValue;
        // Choosing the write-your-own option shows the matching custom-question row, and any other
        // choice hides it again; the other two handlers do the same for their own rows.
        if (a == "我自己编写密码提示问题")
        {
            this.my_question1.Visible = true;
        }
        else
        {
            my_question1.Visible = false;
        }
    }
    protected void dropq2_SelectedIndexChanged(object sender, EventArgs e)
    {
        string a = dropq2.SelectedValue;
        if (a == "我自己编写密码提示问题")
        {
            this.my_question2.Visible = true;
        }
        else
        {
            my_question2.Visible = false;
        }
    }
    protected void dropq3_SelectedIndexChanged(object sender, EventArgs e)
    {
        string a = dropq3.SelectedValue;
        if (a == "我自己编写密码提示问题")
        {
            this.my_question3.Visible = true;
        }
        else
        {
            my_question3.Visible = false;
        }
    }
}
