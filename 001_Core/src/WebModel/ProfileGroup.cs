/*
 * Web-side counterpart of the client profile group, holding the same fields without validation
 * rules.
 */
namespace WebModel
{
    public class ProfileGroup
    {
        public int ProfileGroupId { get; set; }
        public int GroupId { get; set; }
        public int ProfileId { get; set; }
        public int Age { get; set; }
        public double Weight { get; set; }
        public double Height { get; set; }
    }
}
