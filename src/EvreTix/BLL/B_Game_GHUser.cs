/*
 * Returns all Game_GHUser rows with the given Uid, or an empty table when none match.
 */
using System.Data;

namespace EvreTix.BLL
{
    public class B_Game_GHUser
    {
        public DataTable GetGameGhUID(int uid)
        {
            return SqlHelper.Table("SELECT * FROM Game_GHUser WHERE Uid=@0", uid);
        }
    }
}
