/*
 * Static pass-throughs to a Blazored ILocalStorageService supplied by the caller, reading or
 * writing one value under a key; the service does the serialization.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Blazored.LocalStorage;

namespace GymChallenge.Helpers
{
    public static class StorageHelper
    {
        public static async Task<T> Get<T>(ILocalStorageService localStorage, string name)
        {
            return await localStorage.GetItemAsync<T>(name);
        }

        public static async Task Set<T>(ILocalStorageService localStorage, string name, T value)
        {
            await localStorage.SetItemAsync(name, value);
        }
    }
}
