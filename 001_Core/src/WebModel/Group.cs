/*
 * Web-side group whose GroupId may be null, unlike the client model's int.
 */
namespace WebModel
{
    public class Group
    {
        public int? GroupId { get; set; }
        public string? Name { get; set; }
    }
}
