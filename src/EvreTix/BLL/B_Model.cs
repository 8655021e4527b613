/*
 * Loads one Model row by ModelID; an unknown ID gives an empty M_ModelInfo.
 */
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Model
    {
        public M_ModelInfo GetModelById(int id)
        {
            return SqlHelper.Get<M_ModelInfo>("SELECT * FROM Model WHERE ModelID=@0", id);
        }
    }
}
