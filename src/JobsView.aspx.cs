/*
 * On first load, this page requires a login, shows the site and user names, and renders a
 * read-only view of one record of a user model, chosen by the ModelID and ID query values. It
 * builds a navigation list of the models granted to the user's group. ShowGrid reads the model id
 * back from the HdnModelID hidden field, so that field must be set before ShowGrid runs. Field
 * rows and a fill percentage appear only when the record's UserID matches the logged-in user.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Components;
using EvreTix.Model;

public partial class User_Info_JobsView : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_ModelField bfield = new B_ModelField();
    B_Model bmodel = new B_Model();
    B_Group bgp = new B_Group();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            buser.CheckIsLogin();
            M_UserInfo mu = buser.GetLogin();
            LblSiteName.Text = SiteConfig.SiteInfo.SiteName;
            lblUserName.Text = mu.UserName;
            
            // A missing or empty ModelID becomes 0, which falls into the error branch below.
            int ModelID = string.IsNullOrEmpty(Request.QueryString["ModelID"]) ? 0 : DataConverter.CLng(Request.QueryString["ModelID"]);
            if (ModelID <= 0)
            {
                function.WriteErrMsg("缺少用户模型ID参数！");
            }
            M_ModelInfo modelConfig = bmodel.GetModelById(ModelID);
            LblModel.Text = modelConfig.ModelName;
            // ShowGrid reads this hidden field to pick the field list, so the value must be stored
            // here before ShowGrid is called further down.
            HdnModelID.Value = ModelID.ToString();
            string str = bgp.GetGroupModel(mu.GroupID);
            string list = "";
            if (!string.IsNullOrEmpty(str))
            {
                // RemoveEmptyEntries drops gaps, so "3,,5" yields the model ids 3 and 5.
                string[] strArray = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArray.Length; i++)
                {
                    M_ModelInfo modelById = bmodel.GetModelById(DataConverter.CLng(strArray[i]));
                    // A MultiFlag model links to ModelInfoList.aspx, and any other model links to
                    // EditModelInfo.aspx; the current model is written as plain text without a
                    // link in both cases.
                    if (modelById.MultiFlag)
                    {
                        if (modelById.ModelID == ModelID)
                        {
                            list = list + "<li>" + modelById.ModelName + "</li>";
                        }
                        else
                        {
                            list = list + "<li><a href=\"ModelInfoList.aspx?ModelID=" + modelById.ModelID.ToString() + "\">" + modelById.ModelName + "</a></li>";
                        }
                    }
                    else if (modelById.ModelID == ModelID)
                    {
                        list = list + "<li>" + modelById.ModelName + "</li>";
                    }
                    else
                    {
                        list = list + "<li><a href=\"EditModelInfo.aspx?ModelID=" + modelById.ModelID.ToString() + "\">" + modelById.ModelName + "</a></li>";
                    }
                }
            }
            Label4.Text = list;

            // Negative IDs are clamped to 0, while a missing ID is already 0.
            int id = string.IsNullOrEmpty(Request.QueryString["ID"]) ? 0 : DataConverter.CLng(Request.QueryString["ID"]);
            if (id < 0)
            {
                id = 0;
            }

            DataTable dt = this.ShowGrid();//显示字段
            int modelFieldCount = dt.Rows.Count;//显示的字段个数
            int haveValueModelFieldCount = 0;//有内容的字段个数

            DataTable dtInfo = buser.GetUserModeInfo(modelConfig.TableName, id, 999);
            DataTable dataTable = bfield.SelectTableName(modelConfig.TableName, "id=" + id);
            // Field output is built only for an existing record owned by the logged-in user;
            // otherwise the table and percentage labels keep their markup defaults.
            if (dtInfo != null && dtInfo.Rows.Count > 0 && DataConverter.CLng(dtInfo.Rows[0]["UserID"]) == mu.UserID)
            {
                foreach (DataColumn dataColumn in dtInfo.Columns)
                {

                    foreach (DataRow row in dt.Rows)
                    {
                        // A row is added once for each visible field that has a matching column in
                        // dtInfo with a non-empty value; the displayed value is read from
                        // dataTable and HTML-encoded.
                        if (dataColumn.ColumnName == row["FieldName"].ToString() && !string.IsNullOrEmpty(dtInfo.Rows[0][dataColumn.ColumnName].ToString()))
                        {
                            haveValueModelFieldCount++;
                            Literal1.Text = Literal1.Text + "<tr><td align=\"center\">" + row["FieldAlias"] + "</td><td align=\"left\">" + HttpUtility.HtmlEncode(dataTable.Rows[0][row["FieldName"].ToString()].ToString()) + "</td></tr>";
                        }
                    }
                }
                // For example, 3 filled fields out of 8 visible fields gives 3 / 8 * 100, shown as
                // 37.50; Math.Max keeps the divisor at least 1, so zero visible fields gives 0
                // instead of dividing by zero.
                float percent = DataConverter.CFloat(haveValueModelFieldCount) / Math.Max(DataConverter.CFloat(modelFieldCount), 1) * 100;
                Label5.Text = "信息添加比例为"+percent.ToString("f2") + "%";
            }
        }
    }

    /// <summary>
    /// 返回内容
    /// </summary>
    private DataTable ShowGrid()
    {
        DataTable dt = this.bfield.GetModelFieldList(DataConverter.CLng(HdnModelID.Value)).Tables[0];
        // Clone copies only the schema, giving an empty table into which ImportRow adds just the
        // rows whose IsView value converts to true.
        DataTable viewDt = dt.Clone();
        foreach (DataRow row in dt.Rows)
        {
            if (DataConverter.CBool(row["IsView"].ToString()))
            {
                viewDt.ImportRow(row);
            }
        }
        return viewDt;
    }


}
