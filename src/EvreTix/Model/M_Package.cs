/*
 * Fields B_Package fills from a Package row; a missing package leaves all at defaults.
 */
namespace EvreTix.Model
{
    public class M_Package
    {
        public string Timg { get; set; }
        public string Tname { get; set; }
        public string Tinfo { get; set; }
        public int Tform { get; set; }
        public int Ito { get; set; }
    }
}
