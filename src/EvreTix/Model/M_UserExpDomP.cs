/*
 * History row that B_History.GetInsert writes to UserExpDomP; property names must equal its column
 * names.
 */
using System;

namespace EvreTix.Model
{
    public class M_UserExpDomP
    {
        public int UserID { get; set; }
        public int Operator { get; set; }
        public string OperatorIP { get; set; }
        public double Score { get; set; }
        public string Detail { get; set; }
        public DateTime HisTime { get; set; }
    }
}
