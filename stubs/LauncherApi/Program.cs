// Stand-in for the launcher's web API (the game's server): GET api/{path} answers with
// data/{path}.json, or 404 where there is none.
var app = WebApplication.Create(args);
var data = Path.Combine(app.Environment.ContentRootPath, "data");
app.MapGet("/api/{**path}", (string path) =>
{
    var file = Path.Combine(data, path + ".json");
    return File.Exists(file) ? Results.File(file, "application/json") : Results.NotFound();
});
app.Run();
