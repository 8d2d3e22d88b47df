// Stand-in for ElectronSharp.API: Electron cannot run on these machines. Only the members that the
// launcher calls are here. Windows print the address they load, the open dialog reads one folder
// from the console, and the shell prints what it would open.
using ElectronSharp.API.Entities;

namespace ElectronSharp.API;

public static class Electron
{
    public static WindowManager WindowManager { get; } = new();
    public static Dialog Dialog { get; } = new();
    public static Shell Shell { get; } = new();
}

public class WindowManager
{
    public List<BrowserWindow> BrowserWindows { get; } = new();

    public Task<BrowserWindow> CreateWindowAsync(string loadUrl)
    {
        var window = new BrowserWindow();
        BrowserWindows.Add(window);
        window.LoadURL(loadUrl);
        return Task.FromResult(window);
    }
}

public class BrowserWindow
{
    public string Url { get; private set; }

    public void LoadURL(string url)
    {
        Url = url;
        Console.WriteLine($"Electron window loads {url}");
    }
}

public class Dialog
{
    /// <summary>Asks for a folder on the console; an empty line or end of input cancels.</summary>
    public Task<string[]> ShowOpenDialogAsync(BrowserWindow browserWindow, OpenDialogOptions options)
    {
        Console.WriteLine("Folder to open:");
        var line = Console.In.ReadLine();
        return Task.FromResult(string.IsNullOrWhiteSpace(line) ? Array.Empty<string>() : new[] { line.Trim() });
    }
}

public class Shell
{
    public Task OpenExternalAsync(string url)
    {
        Console.WriteLine($"Electron shell opens {url}");
        return Task.CompletedTask;
    }
}
