using BellaVik.Components;
using ElectronSharp.API;
using TAIGO.ECore;

var builder = WebApplication.CreateBuilder(args);
// Serves the framework's scripts from the build output in every environment, not only Development.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();

var app = builder.Build();
ApiClient.BaseAddress = new Uri(app.Configuration["ApiBaseAddress"]);
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
// The main window opens once the server listens, at the app's own address.
app.Lifetime.ApplicationStarted.Register(() => Electron.WindowManager.CreateWindowAsync(app.Urls.First()));
app.Run();
