/*
 * Writes consumption records to CompleteHistory and returns the new row's ID from
 * SqlHelper.Insert.
 */
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 消费记录
    /// </summary>
    public class B_CompleteHistory
    {
        public int GetInsert(M_CompleteHistory info)
        {
            return SqlHelper.Insert("CompleteHistory", info);
        }
    }
}
