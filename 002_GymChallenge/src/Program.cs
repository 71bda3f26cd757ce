/*
 * Boots the Blazor WebAssembly app, mounting App at #app and registering the storage services
 * before running.
 */
using System;
using System.Net.Http;
using Blazored.LocalStorage;
using GymChallenge;
using GymChallenge.Services;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");

// A missing StorageUrl setting makes new Uri throw when an HttpClient is first resolved.
builder.Services.AddScoped(sp => new HttpClient { BaseAddress = new Uri(builder.Configuration["StorageUrl"]!) });
builder.Services.AddBlazoredLocalStorage();
builder.Services.AddScoped<AppStorageService>();

await builder.Build().RunAsync();
