public partial class User_Info_BuyPaibao
{
    protected global::System.Web.UI.WebControls.Label LblSiteName;
    protected global::System.Web.UI.WebControls.Label lblUserName;
    protected global::System.Web.UI.WebControls.Label txt_Tname;
    protected global::System.Web.UI.WebControls.Label txt_Timg;
    protected global::System.Web.UI.WebControls.Label txt_Tinfo;
    protected global::System.Web.UI.WebControls.Label txt_bili;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.TextBox Bnum;
    protected global::System.Web.UI.WebControls.HiddenField hiden;
    protected global::System.Web.UI.WebControls.Button EBtnSubmit;
}
