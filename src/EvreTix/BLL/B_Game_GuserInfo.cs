/*
 * Saves a user's security questions and answers as a Game_GuserInfo row; true when the new row ID
 * is positive.
 */
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 用户的密码提示问题与答案
    /// </summary>
    public class B_Game_GuserInfo
    {
        public bool AddAnswer(M_Game_GuserInfo info)
        {
            return SqlHelper.Insert("Game_GuserInfo", info) > 0;
        }
    }
}
