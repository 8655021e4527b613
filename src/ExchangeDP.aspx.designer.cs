public partial class User_Info_ExchangeDP
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.Label LblSiteName;
    protected global::System.Web.UI.WebControls.Label LblUser;
    protected global::System.Web.UI.WebControls.Label LblBalance;
    protected global::System.Web.UI.WebControls.Label LblUserExp;
    protected global::System.Web.UI.WebControls.TextBox TxtExp;
    protected global::System.Web.UI.WebControls.Label LblExpRate;
    protected global::System.Web.UI.WebControls.Button EBtnSubmit;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl manageinfo;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
