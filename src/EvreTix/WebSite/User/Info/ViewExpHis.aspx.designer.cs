namespace EvreTix.WebSite.User.Info
{
    public partial class ViewExpHis
    {
        protected global::System.Web.UI.WebControls.Label LblSiteName;
        protected global::System.Web.UI.WebControls.Label lblUserName;
        protected global::System.Web.UI.WebControls.Label LblOperDate;
        protected global::System.Web.UI.WebControls.Label LblOperatorIP;
        protected global::System.Web.UI.WebControls.Label LblCount;
        protected global::System.Web.UI.WebControls.Label LblOperator;
        protected global::System.Web.UI.WebControls.Label LblDetail;
    }
}
