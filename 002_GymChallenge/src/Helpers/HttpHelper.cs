/*
 * Thin wrappers over an HttpClient whose base address the caller sets. Get and Update address
 * "items/" plus the given id, while Create posts to the base address itself and parses the reply
 * as a StorageResponse.
 */
using ClientModel;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace GymChallenge.Helpers
{
    public static class HttpHelper
    {
        public static async Task<T> Get<T>(HttpClient httpClient, string uriId)
        {
            // GetStringAsync throws on a non-success status; the body is parsed with
            // Newtonsoft.Json.
            var data = await httpClient.GetStringAsync("items/" + uriId);
            return JsonConvert.DeserializeObject<T>(data);
        }

        public static async Task Update<T>(HttpClient httpClient, string uriId, T value)
        {
            await httpClient.PutAsJsonAsync<T>("items/" + uriId, value);
        }

        public static async Task<StorageResponse> Create<T>(HttpClient httpClient, T value)
        {
            var res = await httpClient.PostAsJsonAsync<T>("", value);
            var blob = await res.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<StorageResponse>(blob);
        }
    }
}
