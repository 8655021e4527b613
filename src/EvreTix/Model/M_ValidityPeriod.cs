/*
 * Validity period history row that B_History.GetPeriodHis reads from ValidityPeriod by its ID
 * column.
 */
using System;

namespace EvreTix.Model
{
    public class M_ValidityPeriod
    {
        public int UserID { get; set; }
        public int Operator { get; set; }
        public string OperatorIP { get; set; }
        public int DayCount { get; set; }
        public string PDetail { get; set; }
        public DateTime OperDate { get; set; }
    }
}
