/*
 * Queries and updates the InviteRecord rows produced by a user's invitations: filtered lists,
 * counts of all and of valid invitations, and flag updates.
 */
using System;
using System.Data;

namespace EvreTix.BLL
{
    /// <summary>
    /// 用户推荐（邀请）其他用户的记录
    /// </summary>
    public class B_InviteRecord
    {
        public DataTable GetSelecByResetAndUser(int isReset, int userID)
        {
            return SqlHelper.Table("SELECT * FROM InviteRecord WHERE isReset=@0 AND UserID=@1", isReset, userID);
        }

        public DataTable GetSelecByResetAndUser(int isReset, int userID, int isValid)
        {
            return SqlHelper.Table("SELECT * FROM InviteRecord WHERE isReset=@0 AND UserID=@1 AND isValid=@2", isReset, userID, isValid);
        }

        /// <summary>
        /// COUNT(*) always yields one row, so a user with no invitations gives 0, not an error.
        /// </summary>
        public int GetCountNum(int userID)
        {
            return Convert.ToInt32(SqlHelper.Scalar("SELECT COUNT(*) FROM InviteRecord WHERE UserID=@0", userID));
        }

        public int GetCountIsVal(int userID)
        {
            return Convert.ToInt32(SqlHelper.Scalar("SELECT COUNT(*) FROM InviteRecord WHERE UserID=@0 AND isValid=1", userID));
        }

        /// <summary>
        /// Changes isValid on one record, chosen by its id and not by user.
        /// </summary>
        public bool GetUpdateVali(int isValid, int id)
        {
            return SqlHelper.Execute("UPDATE InviteRecord SET isValid=@0 WHERE id=@1", isValid, id) > 0;
        }

        public bool GetUpdateSet(int userID, int isReset)
        {
            return SqlHelper.Execute("UPDATE InviteRecord SET isReset=@0 WHERE UserID=@1", isReset, userID) > 0;
        }
    }
}
