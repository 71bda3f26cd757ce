/*
 * Carries a single uri string that starts empty rather than null.
 */
namespace ClientModel
{
    public class StorageResponse
    {
        public string uri { get; set; } = string.Empty;
    }
}
