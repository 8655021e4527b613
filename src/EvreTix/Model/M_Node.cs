/*
 * Fields B_Node fills from a Node row by matching column names.
 */
namespace EvreTix.Model
{
    public class M_Node
    {
        public int NodeID { get; set; }
        public int DeducUserExp { get; set; }
    }
}
