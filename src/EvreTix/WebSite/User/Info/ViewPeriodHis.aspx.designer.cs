namespace EvreTix.WebSite.User.Info
{
    public partial class ViewPeriodHis
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label LblOperDate;
        protected global::System.Web.UI.WebControls.Label LblOperatorIP;
        protected global::System.Web.UI.WebControls.Label LblCount;
        protected global::System.Web.UI.WebControls.Label LblOperator;
        protected global::System.Web.UI.WebControls.Label LblDetail;
    }
}
