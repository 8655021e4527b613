public partial class User_Info_UserDeducExp
{
}
