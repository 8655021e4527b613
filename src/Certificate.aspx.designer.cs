public partial class User_Info_Certificate
{
    protected global::System.Web.UI.WebControls.Image Image1;
}
