/*
 * Hands a file name and its bytes to the JavaScript function saveAsFile, with the bytes encoded as
 * Base64 text for interop.
 */
using System;
using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace GymChallenge.Helpers
{
    public static class FileHelper
    {
        public static async Task ExportAs(IJSRuntime js, string filename, byte[] data)
        {
            await js.InvokeAsync<object>("saveAsFile", new object[] { filename, Convert.ToBase64String(data) });
        }
    }
}
