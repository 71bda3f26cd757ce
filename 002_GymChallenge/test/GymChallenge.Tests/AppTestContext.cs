using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using AngleSharp.Dom;
using Blazored.LocalStorage;
using Bunit;
using GymChallenge.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace GymChallenge.Tests
{
    // A browser for the app's pages: the real AppStorageService over the JSON storage stand-in (in memory),
    // and a localStorage that answers each getItem with the last value the page set for that key.
    public class AppTestContext : BunitContext
    {
        /// <summary>
        /// Static, so every context in the test run shares one in-memory remote store; a second
        /// browser can import a key made in the first.
        /// </summary>
        private static readonly WebApplicationFactory<Program> Storage = new();

        public AppTestContext()
        {
            // Calls go to the in-process storage server; relative paths resolve under its "api/".
            Services.AddSingleton(new HttpClient(new OneThread(Storage.Server.CreateHandler())) { BaseAddress = new Uri(Storage.Server.BaseAddress, "api/") });
            Services.AddBlazoredLocalStorage();
            Services.AddScoped<AppStorageService>();
            // Loose: JS calls with no handler return defaults but are still recorded, so tests can
            // read setItem and saveAsFile invocations.
            JSInterop.Mode = JSRuntimeMode.Loose;
            JSInterop.AddInvocationHandler(new LocalStorage(JSInterop));
        }

        protected AppStorageService StorageService => Services.GetRequiredService<AppStorageService>();

        /// <summary>
        /// Throws if no button matches; with several matches the last rendered one is clicked.
        /// </summary>
        protected static Task Click<T>(IRenderedComponent<T> page, string text) where T : IComponent =>
            page.FindAll("button").Last(b => b.TextContent.Trim() == text).ClickAsync(new());

        /// <summary>
        /// Raises change, not input, so only bindings that update on change see the value.
        /// </summary>
        protected static Task Type(IElement input, object value) => input.ChangeAsync(new ChangeEventArgs { Value = value });

        // The browser runs the app on one thread: each storage call completes before the page goes on.
        private sealed class OneThread(HttpMessageHandler inner) : DelegatingHandler(inner)
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token) =>
                Task.FromResult(Task.Run(() => base.SendAsync(request, token)).GetAwaiter().GetResult());
        }

        private sealed class LocalStorage : JSRuntimeInvocationHandlerBase<string>
        {
            private readonly BunitJSInterop js;

            public LocalStorage(BunitJSInterop js) : base(x => x.Identifier == "localStorage.getItem", false) => this.js = js;

            protected override Task<string> HandleAsync(JSRuntimeInvocation invocation) =>
                Task.FromResult(js.Invocations["localStorage.setItem"].LastOrDefault(x => Equals(x.Arguments[0], invocation.Arguments[0])).Arguments?[1] as string);
        }
    }
}
