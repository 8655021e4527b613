/*
 * Point history row that B_History inserts into PointTrans and reads back by the table's ID
 * column.
 */
using System;

namespace EvreTix.Model
{
    public class M_PointTrans
    {
        public int UserID { get; set; }
        public int Operator { get; set; }
        public string OperatorIP { get; set; }
        public double UserPoint { get; set; }
        public string Detail { get; set; }
        public DateTime OperDate { get; set; }
    }
}
