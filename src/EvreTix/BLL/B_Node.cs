/*
 * Loads one Node row by NodeID, or an empty M_Node if none.
 */
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Node
    {
        public M_Node GetNodeXML(int id)
        {
            return SqlHelper.Get<M_Node>("SELECT * FROM Node WHERE NodeID=@0", id);
        }
    }
}
