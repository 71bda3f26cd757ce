/*
 * Web-side profile whose ProfileId may be null, unlike the client model's int.
 */
namespace WebModel
{
    public class Profile
    {
        public int? ProfileId { get; set; }
        public string? Name { get; set; }
    }
}
