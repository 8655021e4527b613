public partial class User_Info_ExchangeIntegral
{
    protected global::System.Web.UI.WebControls.Label LblSiteName;
    protected global::System.Web.UI.WebControls.Label LblUser;
    protected global::System.Web.UI.WebControls.Label LblBalance;
    protected global::System.Web.UI.WebControls.Label LblUserExp;
    protected global::System.Web.UI.WebControls.TextBox TxtExp;
    protected global::System.Web.UI.WebControls.Label LblExpRate;
    protected global::System.Web.UI.WebControls.Button EBtnSubmit;
}
