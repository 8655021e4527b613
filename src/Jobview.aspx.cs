/*
 * Shows the logged-in user's data in one user model. The ModelID query value picks the model and
 * is stored in HdnModelID. A link list of the models allowed for the user's group is built, and
 * ShowGrid turns the model's field list into DetailsView1 rows. The user's row is then bound along
 * with the percentage of fields that hold a value. ShowGrid must run after HdnModelID is set,
 * because it reads the id from there.
 */
using System;
using System.Data;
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

public partial class User_Info_Jobview : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_ModelField bfield = new B_ModelField();
    B_Model bmodel = new  B_Model();
    B_Group bgp = new B_Group();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            buser.CheckIsLogin();//检查是否登录
            M_UserInfo mu = buser.GetLogin();
            LblSiteName.Text = EvreTix.Components.SiteConfig.SiteInfo.SiteName;
            lblUserName.Text = mu.UserName;
            int ModelID = string.IsNullOrEmpty(Request.QueryString["ModelID"]) ? 0 : DataConverter.CLng(Request.QueryString["ModelID"]);
            if (ModelID <= 0)
            {
                function.WriteErrMsg("缺少用户模型ID参数！");
            }
            M_ModelInfo mim = bmodel.GetModelById(ModelID);
            LblModel.Text = mim.ModelName;
            HdnModelID.Value = ModelID.ToString();
            // The group's models arrive as one comma-separated string of ids; empty entries are
            // dropped by the split.
            string s = bgp.GetGroupModel(mu.GroupID);
            string strLabel = "";
            if (!string.IsNullOrEmpty(s))
            {
                string[] arry = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arry.Length; i++)
                {
                    M_ModelInfo mim2 = bmodel.GetModelById(DataConverter.CLng(arry[i]));
                    // Models that allow multiple entries link to their list page, and single-entry
                    // models link straight to the edit page. In both cases the model being viewed
                    // is shown as plain text without a link.
                    if (mim2.MultiFlag)//如果多次添加
                    {
                        //该模型的标记
                        if (mim2.ModelID == ModelID)
                        {
                            strLabel = strLabel + "<li>" + mim2.ModelName + "</li>";
                        }
                        else
                        {
                            strLabel = strLabel + "<li><a href=\"ModelInfoList.aspx?ModelID=" + mim2.ModelID.ToString() + "\">" + mim2.ModelName + "</a></li>";
                        }

                    }
                    else//如果不能多次添加
                    {
                        //该模型的标记
                        if (mim2.ModelID == ModelID)
                        {
                            strLabel = strLabel + "<li>" + mim2.ModelName + "</li>";
                        }
                        else
                        {
                            strLabel = strLabel + "<li><a href=\"EditModelInfo.aspx?ModelID=" + mim2.ModelID.ToString() + "\">" + mim2.ModelName + "</a></li>";
                        }

                    }
                }
            }
            Label4.Text = strLabel;
            int ID = string.IsNullOrEmpty(Request.QueryString["ID"]) ? 0 : DataConverter.CLng(Request.QueryString["ID"]);
            if (ID < 0)
            {
                ID = 0;
            }
            // ShowGrid rebuilds the DetailsView1 rows and returns the field list, whose row count
            // is the divisor of the fill ratio.
            DataTable dt1 = ShowGrid();
            int count = dt1.Rows.Count;//第一个表的数据数量
            int num = 0;//通用表字段的数量

            DataTable dt = buser.GetUserModeInfo(mim.TableName, mu.UserID, 0);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // For each column of the user's first row, a point is counted when a
                    // field-list row has that FieldName and the value is non-empty. Columns
                    // missing from the field list never count.
                    foreach (DataColumn dc in dt.Columns)
                    {
                        //判断通用表字段是否在第一个表的字段数量里面
                        foreach (DataRow dr in dt1.Rows)
                        {
                            //如果该字段存在且值不为空
                            if (dc.ColumnName == dr["FieldName"].ToString()
                                && !string.IsNullOrEmpty(dt.Rows[0][dc.ColumnName].ToString()))
                            {
                                num = num + 1;//修改通用表字段的数量
                            }
                        }
                    }
                    DetailsView1.DataSource = dt.DefaultView;
                    DetailsView1.DataBind();
                    // Math.Max keeps the divisor at 1 or more when the model has no fields. For
                    // example, 3 filled out of 4 fields gives 3 / 4 * 100 = 75, shown as 75.00%.
                    float n = DataConverter.CFloat(num) / Math.Max(DataConverter.CFloat(count), 1) * 100;
                    Label5.Text = "信息添加比例为" + n.ToString("f2") + "%";
                    // An existing row gets an edit link and an empty table gets an add link; both
                    // point to the same EditModelInfo page for this model.
                    Label1.Text = "<a href=\"EditModelInfo.aspx?ModelID=" + HdnModelID.Value + "\">修改</a>";
                }
                else
                {
                    Label1.Text = "<a href=\"EditModelInfo.aspx?ModelID=" + HdnModelID.Value + "\">添加</a>";
                }

            }


        }

    }
    /// <summary>
    /// 定义动态表格，并返回表字段数组
    /// </summary>
    /// <returns>数据表</returns>
    private DataTable ShowGrid()
    {
        // The model id comes from HdnModelID, so Page_Load must set it first; the first table of
        // the returned DataSet is the field list.
        DataTable dt = bfield.GetModelFieldList(DataConverter.CLng(HdnModelID.Value)).Tables[0];
        // Automatic rows are turned off and the existing fields are cleared, so each call leaves
        // exactly one bound row per model field.
        DetailsView1.AutoGenerateRows = false; //不用系统生成行

        DataControlFieldCollection dfc = DetailsView1.Fields;

        dfc.Clear(); //清除模板列

        BoundField bf; //实例化boundfield

        foreach (DataRow dr in dt.Rows)
        {
            bf = new BoundField();
            bf.HeaderText = dr["FieldAlias"].ToString();
            bf.DataField = dr["FieldName"].ToString();
            // ShowWidth is applied as a percentage width for the header.
            bf.HeaderStyle.Width = Unit.Percentage(DataConverter.CDouble(dr["ShowWidth"]));
            bf.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            bf.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
            // HtmlEncode renders stored values as text instead of markup.
            bf.HtmlEncode = true;
            dfc.Add(bf);
        }
        return dt; //返回数据集的数据表
    }
}
