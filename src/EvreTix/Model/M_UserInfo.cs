/*
 * User fields filled from a Users row by SqlHelper.Get; when no row matches, UserID stays 0, which
 * B_User.CheckLogin reads as not logged in.
 */
namespace EvreTix.Model
{
    public class M_UserInfo
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public int GroupID { get; set; }
        public double Purse { get; set; }
        public double DummyPurse { get; set; }
        public double UserPoint { get; set; }
        public int UserExp { get; set; }
        public int State { get; set; }
        public string CerificateLogo { get; set; }
        public int Status { get; set; }
    }
}
