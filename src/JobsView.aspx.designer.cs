public partial class User_Info_JobsView
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.Label LblSiteName;
    protected global::System.Web.UI.WebControls.Label lblUserName;
    protected global::System.Web.UI.WebControls.Label LblModel;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.HiddenField HdnModelID;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl manageinfo;
}
