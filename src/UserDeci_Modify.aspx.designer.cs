public partial class User_Info_UserDeci_Modify
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.DropDownList ddlProvince;
    protected global::System.Web.UI.WebControls.DropDownList ddlCity;
    protected global::System.Web.UI.WebControls.TextBox txtAddress;
    protected global::System.Web.UI.WebControls.TextBox txtZipCode;
    protected global::System.Web.UI.WebControls.TextBox phoneSection;
    protected global::System.Web.UI.WebControls.TextBox phone;
    protected global::System.Web.UI.WebControls.TextBox txtMobile;
    protected global::System.Web.UI.WebControls.TextBox txtmail;
    protected global::System.Web.UI.WebControls.CheckBox isDefault;
    protected global::System.Web.UI.WebControls.HiddenField hfid;
    protected global::System.Web.UI.WebControls.Button Button1;
}
