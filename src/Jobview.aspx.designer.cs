public partial class User_Info_Jobview
{
    protected global::System.Web.UI.WebControls.Label LblSiteName;
    protected global::System.Web.UI.WebControls.Label lblUserName;
    protected global::System.Web.UI.WebControls.Label LblModel;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.DetailsView DetailsView1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.HiddenField HdnModelID;
}
