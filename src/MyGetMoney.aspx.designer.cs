public partial class User_Info_MyGetMoney
{
    protected global::System.Web.UI.WebControls.Label LblSiteName;
    protected global::System.Web.UI.WebControls.Label lblCountNum;
    protected global::System.Web.UI.WebControls.Label lblCountIsVal;
    protected global::System.Web.UI.WebControls.Label lblIncome;
    protected global::System.Web.UI.WebControls.HiddenField hfRemoney;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl content;
    protected global::System.Web.UI.WebControls.Repeater repf;
    protected global::System.Web.UI.WebControls.Label Allnum;
    protected global::System.Web.UI.WebControls.Label Toppage;
    protected global::System.Web.UI.WebControls.Label Nextpage;
    protected global::System.Web.UI.WebControls.Label Downpage;
    protected global::System.Web.UI.WebControls.Label Endpage;
    protected global::System.Web.UI.WebControls.Label Nowpage;
    protected global::System.Web.UI.WebControls.Label PageSize;
    protected global::System.Web.UI.WebControls.TextBox txtPage;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl nocontent;
}
