/*
 * Reads user groups from UserGroup by GroupID.
 */
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Group
    {
        public M_Group GetByID(int id)
        {
            return SqlHelper.Get<M_Group>("SELECT * FROM UserGroup WHERE GroupID=@0", id);
        }

        /// <summary>
        /// 用户组的模型ID，以逗号分隔
        /// </summary>
        public string GetGroupModel(int groupID)
        {
            // A missing group gives an empty model, so this returns null instead of throwing.
            return GetByID(groupID).GroupModel;
        }
    }
}
