namespace EvreTix.WebSite.User
{
    public partial class Payment
    {
        protected global::System.Web.UI.WebControls.Label LblSiteName;
        protected global::System.Web.UI.WebControls.GridView Egv;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox2;
    }
}
