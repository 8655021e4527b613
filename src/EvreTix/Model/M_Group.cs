/*
 * Fields B_Group fills from a UserGroup row; other columns are ignored.
 */
namespace EvreTix.Model
{
    public class M_Group
    {
        public double RebateRate { get; set; }
        public string GroupModel { get; set; }
    }
}
