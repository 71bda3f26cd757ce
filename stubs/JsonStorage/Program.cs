// Stand-in for the online JSON storage service: POST /api/ stores a JSON body under a new id and answers
// {"uri": ".../api/items/<id>"}; GET and PUT /api/items/<id> read and replace it. Items live in memory.
using System.Collections.Concurrent;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddCors();
var app = builder.Build();
app.UseCors(cors => cors.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod());

var items = new ConcurrentDictionary<string, string>();

app.MapPost("/api/", async (HttpRequest request) =>
{
    var id = Guid.NewGuid().ToString("N");
    items[id] = await new StreamReader(request.Body).ReadToEndAsync();
    return Results.Json(new { uri = $"{request.Scheme}://{request.Host}/api/items/{id}" });
});

app.MapGet("/api/items/{id}", (string id) =>
    items.TryGetValue(id, out var json) ? Results.Content(json, "application/json") : Results.NotFound());

app.MapPut("/api/items/{id}", async (string id, HttpRequest request) =>
{
    if (!items.ContainsKey(id))
    {
        return Results.NotFound();
    }
    items[id] = await new StreamReader(request.Body).ReadToEndAsync();
    return Results.NoContent();
});

app.Run();
