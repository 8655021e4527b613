/*
 * Reads, adds and edits entries in a user's address book, including which address is the default.
 */
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 收货地址薄
    /// </summary>
    public class B_UserRecei
    {
        public M_UserRecei GetSelect(int id)
        {
            return SqlHelper.Get<M_UserRecei>("SELECT * FROM UserRecei WHERE ID=@0", id);
        }

        public int GetInsert(M_UserRecei info)
        {
            return SqlHelper.Insert("UserRecei", info);
        }

        public bool GetUpdate(M_UserRecei info)
        {
            // Matching on both ID and UserID means an address owned by another user is left alone
            // and the result is false.
            return SqlHelper.Execute("UPDATE UserRecei SET ReceivName=@0, Provinces=@1, Street=@2, Zipcode=@3, phone=@4, MobileNum=@5, Email=@6, isDefault=@7 WHERE ID=@8 AND UserID=@9",
                info.ReceivName, info.Provinces, info.Street, info.Zipcode, info.phone, info.MobileNum, info.Email, info.isDefault, info.ID, info.UserID) > 0;
        }

        /// <summary>
        /// type 为 1 时设置该用户的其他地址，否则设置这一条
        /// </summary>
        public bool GetUpdate(int id, int isDefault, int type)
        {
            // Both branches bind id to @1; for type 1 and id 7, owned by a user with addresses 7,
            // 8 and 9, rows 8 and 9 change.
            string where = type == 1 ? "UserID=(SELECT UserID FROM UserRecei WHERE ID=@1) AND ID<>@1" : "ID=@1";
            // True when at least one row changed, so type 1 on a user's only address returns
            // false.
            return SqlHelper.Execute("UPDATE UserRecei SET isDefault=@0 WHERE " + where, isDefault, id) > 0;
        }
    }
}
