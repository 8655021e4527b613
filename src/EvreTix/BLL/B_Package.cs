/*
 * Loads one Package row by ID; unknown IDs give an empty M_Package.
 */
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Package
    {
        public M_Package GetSelect(int id)
        {
            return SqlHelper.Get<M_Package>("SELECT * FROM Package WHERE ID=@0", id);
        }
    }
}
