/*
 * HomeTests and SettingsTests derive from this base, which resets shared state before each test:
 * the default routes, the captured console output, the settings files in the working directory and
 * one Electron window. A single HttpListener on a free loopback port answers each GET from the
 * Routes table, and ApiClient is pointed at it. A test changes a route with Serve before it
 * renders the component.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Bunit;
using ElectronSharp.API;
using TAIGO.ECore;

// Tests share the console, the working directory and the API's routes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BellaVik.Tests;

/// <summary>Renders components against a launcher API that the test serves on 127.0.0.1 with its own data.</summary>
public abstract class LauncherTest : BunitContext
{
    /// <summary>
    /// Static and shared by every test; the constructor clears it and adds the defaults, so a route
    /// set by Serve lasts for the current test only.
    /// </summary>
    protected static readonly ConcurrentDictionary<string, (HttpStatusCode Status, string Body)> Routes = new();
    /// <summary>
    /// Paths the listener has answered, read by WaitUntilServed; a bag can hold the same path more
    /// than once.
    /// </summary>
    private static readonly ConcurrentBag<string> Served = new();
    private static HttpListener _listener;
    protected readonly StringWriter Output = new();

    protected LauncherTest()
    {
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        JSInterop.Mode = JSRuntimeMode.Loose;
        // Console.SetOut is global, so output from the app code, including the lines that Electron
        // windows and the shell print, goes to this test's Output.
        Console.SetOut(Output);
        Routes.Clear();
        Served.Clear();
        Serve("api/servers", """[{ "id": "s1", "AssemblyNames": ["Standard", "Light"] }]""");
        Serve("api/mods/s1", """[{ "Name": "Minimap", "Description": "Map", "ActiveInDefault": true }, { "Name": "Shaders", "Description": "Light", "ActiveInDefault": false }]""");
        Serve("api/news", """[{ "description": "Update", "published": "2026-12-01T15:30:00Z", "author": "Admin" }, { "description": " ", "published": "2026-11-01T00:00:00Z", "author": "Bot" }]""");
        Serve("api/players", """{ "current": 42, "max": 200 }""");
        // Deleting the settings files makes each test start from defaults; File.Delete does not
        // throw for a file that is absent.
        foreach (var file in new[] { "memory.data", "dir.data", "assemblies.json", "mods.json" })
        {
            File.Delete(file);
        }
        // The window list is static, so one window is created and kept for the whole run;
        // ElectronHelper.GetWindow takes the first window.
        if (Electron.WindowManager.BrowserWindows.Count == 0)
        {
            Electron.WindowManager.CreateWindowAsync("http://localhost:5000/");
        }
        StartApi();
    }

    protected static void Serve(string path, string body, HttpStatusCode status = HttpStatusCode.OK) => Routes[path] = (status, body);

    /// <summary>Waits until <paramref name="path"/> was answered, and the component had time to read the answer.</summary>
    protected static void WaitUntilServed(string path)
    {
        Assert.True(SpinWait.SpinUntil(() => Served.Contains(path), TimeSpan.FromSeconds(10)));
        // The listener adds the path only after it closes the response, so this pause gives the
        // component time to handle the answer.
        Thread.Sleep(200);
    }

    private static void StartApi()
    {
        // The listener is static: the first test starts it, and later tests reuse it with new
        // routes.
        if (_listener != null)
        {
            return;
        }
        // Binding port 0 lets the system pick a free port, which is read and released so that
        // HttpListener can use it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var address = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        _listener = new HttpListener();
        _listener.Prefixes.Add(address);
        _listener.Start();
        // Set on every start path's first run, so each component request goes to this listener
        // rather than the configured address.
        ApiClient.BaseAddress = new Uri(address);
        Task.Run(async () =>
        {
            while (true)
            {
                var context = await _listener.GetContextAsync();
                var path = context.Request.Url!.AbsolutePath.TrimStart('/');
                // AbsolutePath leaves out the query, and the leading slash is trimmed to match the
                // keys given to Serve; unknown paths get 404 with an empty body.
                var (status, body) = Routes.GetValueOrDefault(path, (HttpStatusCode.NotFound, ""));
                context.Response.StatusCode = (int)status;
                var bytes = Encoding.UTF8.GetBytes(body);
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
                Served.Add(path);
            }
        });
    }
}
