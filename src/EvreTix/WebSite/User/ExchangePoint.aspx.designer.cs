namespace EvreTix.WebSite.User
{
    public partial class ExchangePoint
    {
        protected global::System.Web.UI.WebControls.Label LblSiteName;
        protected global::System.Web.UI.WebControls.Label LblUser;
        protected global::System.Web.UI.WebControls.Literal LitPointName;
        protected global::System.Web.UI.WebControls.Literal LitPointName2;
        protected global::System.Web.UI.WebControls.Literal LitPointName3;
        protected global::System.Web.UI.WebControls.Literal LitPointName4;
        protected global::System.Web.UI.WebControls.Literal LitPointName5;
        protected global::System.Web.UI.WebControls.Label LblUserPoint;
        protected global::System.Web.UI.WebControls.Label LblBalance;
        protected global::System.Web.UI.WebControls.Label LblUserExp;
        protected global::System.Web.UI.WebControls.RadioButton RblBalance;
        protected global::System.Web.UI.WebControls.TextBox TxtBalance;
        protected global::System.Web.UI.WebControls.Label LblMoneyRate;
        protected global::System.Web.UI.WebControls.RadioButton RblExp;
        protected global::System.Web.UI.WebControls.TextBox TxtExp;
        protected global::System.Web.UI.WebControls.Label LblExpRate;
        protected global::System.Web.UI.WebControls.Button EBtnSubmit;
    }
}
