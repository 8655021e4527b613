/*
 * Lists a user's recharge orders in one status from UserOrderList, matched on UserName and
 * OrderStatus.
 */
using System.Data;

namespace EvreTix.BLL
{
    /// <summary>
    /// 充值订单
    /// </summary>
    public class B_UserOrderList
    {
        public DataTable GetUserlist(string userName, int status)
        {
            return SqlHelper.Table("SELECT * FROM UserOrderList WHERE UserName=@0 AND OrderStatus=@1", userName, status);
        }
    }
}
