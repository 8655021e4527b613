/*
 * Consumption record inserted through SqlHelper.Insert; it has no ID property, so all seven
 * properties become columns.
 */
using System;

namespace EvreTix.Model
{
    public class M_CompleteHistory
    {
        public int UserId { get; set; }
        public DateTime AddTime { get; set; }
        public string CouType { get; set; }
        public double BidPrice { get; set; }
        public int BidType { get; set; }
        public int ComeType { get; set; }
        public string Remark { get; set; }
    }
}
