namespace EvreTix.WebSite.User
{
    public partial class DelModelInfo
    {
    }
}
