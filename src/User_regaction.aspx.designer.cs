public partial class User_user_regaction
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.DropDownList dropq1;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected global::System.Web.UI.WebControls.TextBox txtz1;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow my_question1;
    protected global::System.Web.UI.WebControls.TextBox txta1;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected global::System.Web.UI.WebControls.DropDownList dropq2;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
    protected global::System.Web.UI.WebControls.TextBox txtz2;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow my_question2;
    protected global::System.Web.UI.WebControls.TextBox txta2;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
    protected global::System.Web.UI.WebControls.DropDownList dropq3;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
    protected global::System.Web.UI.WebControls.TextBox txtz3;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow my_question3;
    protected global::System.Web.UI.WebControls.TextBox txta3;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
    protected global::System.Web.UI.WebControls.TextBox txtcard;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlForm registerForm;
}
