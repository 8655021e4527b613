public partial class User_Info_UserCarAdd
{
}
