/*
 * Experience history row for UserExpHis; the lowercase score and detail are used as written as
 * column names.
 */
using System;

namespace EvreTix.Model
{
    public class M_UserExpHis
    {
        public int UserID { get; set; }
        public int Operator { get; set; }
        public string OperatorIP { get; set; }
        public int score { get; set; }
        public string detail { get; set; }
        public DateTime HisTime { get; set; }
    }
}
