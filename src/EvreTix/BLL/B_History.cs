/*
 * Static helpers that write and read the point, experience, dummy-purse and validity-period
 * history tables through SqlHelper.
 */
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 点券、积分、虚拟钱包与有效期的历史记录
    /// </summary>
    public static class B_History
    {
        /// <summary>
        /// The new row ID from SqlHelper.Insert is thrown away here and in the next two methods, so
        /// callers get no ID back.
        /// </summary>
        public static void AddPointHis(M_PointTrans info)
        {
            SqlHelper.Insert("PointTrans", info);
        }

        public static void AddExpHis(M_UserExpHis info)
        {
            SqlHelper.Insert("UserExpHis", info);
        }

        public static void GetInsert(M_UserExpDomP info)
        {
            SqlHelper.Insert("UserExpDomP", info);
        }

        /// <summary>
        /// Each Get method here returns a model with every property at its default when no row has
        /// that ID.
        /// </summary>
        public static M_UserExpHis GetExpHis(int id)
        {
            return SqlHelper.Get<M_UserExpHis>("SELECT * FROM UserExpHis WHERE ID=@0", id);
        }

        public static M_PointTrans GetPointHis(int id)
        {
            return SqlHelper.Get<M_PointTrans>("SELECT * FROM PointTrans WHERE ID=@0", id);
        }

        public static M_ValidityPeriod GetPeriodHis(int id)
        {
            return SqlHelper.Get<M_ValidityPeriod>("SELECT * FROM ValidityPeriod WHERE ID=@0", id);
        }
    }
}
