/*
 * Decides who is logged in by matching the UserState cookie against Users, sends visitors who are
 * not to the login page, and reads or changes user rows. CheckIsLogin calls CheckLogin, which
 * calls GetLogin; an empty model with UserID 0 counts as logged out. Balances change in two ways:
 * UpDateUser writes absolute values taken from a model, while AddPurse and DelExp adjust the
 * stored value inside SQL.
 */
using System.Data;
using System.Web;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_User
    {
        /// <summary>
        /// 未登录时转到登录页
        /// </summary>
        public void CheckIsLogin()
        {
            CheckIsLogin(null);
        }

        public void CheckIsLogin(string returnUrl)
        {
            // Response.Redirect ends the response, so nothing after this call runs for a visitor;
            // a null returnUrl gives the bare login URL.
            if (!CheckLogin())
                HttpContext.Current.Response.Redirect("/User/Login.aspx" + (returnUrl == null ? "" : "?ReturnUrl=" + HttpUtility.UrlEncode(returnUrl)));
        }

        public bool CheckLogin()
        {
            return GetLogin().UserID > 0;
        }

        /// <summary>
        /// 登录 Cookie（UserState：UserName、Password）与用户表相符的用户，否则为空用户
        /// </summary>
        public M_UserInfo GetLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["UserState"];
            if (cookie == null)
                return new M_UserInfo();
            // The ?? keeps both parameters non-null so the query still runs; when no row matches,
            // Get returns an empty model.
            return SqlHelper.Get<M_UserInfo>("SELECT * FROM Users WHERE UserName=@0 AND UserPwd=@1", cookie["UserName"] ?? "", cookie["Password"] ?? "");
        }

        public M_UserInfo GetUserByUserID(int userID)
        {
            return SqlHelper.Get<M_UserInfo>("SELECT * FROM Users WHERE UserID=@0", userID);
        }

        public bool UpDateUser(M_UserInfo info)
        {
            // All four balances are replaced with the model's values, so info must carry current
            // values for each; a stale value overwrites the stored one.
            return SqlHelper.Execute("UPDATE Users SET Purse=@0, DummyPurse=@1, UserPoint=@2, UserExp=@3 WHERE UserID=@4", info.Purse, info.DummyPurse, info.UserPoint, info.UserExp, info.UserID) > 0;
        }

        public bool AddPurse(int userID, double money)
        {
            // The addition happens in SQL, so no prior read is needed; a negative money subtracts.
            return SqlHelper.Execute("UPDATE Users SET Purse=Purse+@0 WHERE UserID=@1", money, userID) > 0;
        }

        public void DelExp(int userID, int exp)
        {
            SqlHelper.Execute("UPDATE Users SET UserExp=UserExp-@0 WHERE UserID=@1", exp, userID);
        }

        public bool UpdatePunch(int userID, int punch)
        {
            return SqlHelper.Execute("UPDATE Users SET Punch=@0 WHERE UserID=@1", punch, userID) > 0;
        }

        /// <summary>
        /// 用户模型表的信息：type 为 0 时按用户ID，否则按记录ID
        /// </summary>
        public DataTable GetUserModeInfo(string tableName, int id, int type)
        {
            // For tableName T_Car, id 9 and type 0 this runs SELECT * FROM T_Car WHERE UserID=@0
            // with 9 bound.
            return SqlHelper.Table("SELECT * FROM " + tableName + " WHERE " + (type == 0 ? "UserID" : "ID") + "=@0", id);
        }

        public void DelModelInfo2(string tableName, int id, int type)
        {
            // Uses the same column choice as GetUserModeInfo; with type 0 every row of that user
            // is deleted.
            SqlHelper.Execute("DELETE FROM " + tableName + " WHERE " + (type == 0 ? "UserID" : "ID") + "=@0", id);
        }
    }
}
