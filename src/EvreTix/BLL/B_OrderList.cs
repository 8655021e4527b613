/*
 * Lists a user's promotion orders in one status, matched on UserName and OrderStatus.
 */
using System.Data;

namespace EvreTix.BLL
{
    /// <summary>
    /// 推广订单
    /// </summary>
    public class B_OrderList
    {
        public DataTable GetUserlist(string userName, int status)
        {
            return SqlHelper.Table("SELECT * FROM OrderList WHERE UserName=@0 AND OrderStatus=@1", userName, status);
        }
    }
}
