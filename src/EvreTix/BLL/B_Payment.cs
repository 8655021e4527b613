/*
 * Lists a user's payments newest first, by falling PaymentID, and deletes one; Del is true only
 * when a row was removed.
 */
using System.Data;

namespace EvreTix.BLL
{
    public class B_Payment
    {
        public DataTable GetUserPayment(int userID)
        {
            return SqlHelper.Table("SELECT * FROM Payment WHERE UserID=@0 ORDER BY PaymentID DESC", userID);
        }

        public bool Del(int id)
        {
            return SqlHelper.Execute("DELETE FROM Payment WHERE PaymentID=@0", id) > 0;
        }
    }
}
