using ElectronSharp.API;

namespace TAIGO.ECore.Utilities;

public static class ElectronHelper
{
    /// <summary>The launcher's main window, opened at start.</summary>
    public static BrowserWindow GetWindow() => Electron.WindowManager.BrowserWindows.First();

    /// <summary>Makes the main window load <paramref name="path"/> of the app's own address.</summary>
    public static Task Redirect(string path)
    {
        var window = GetWindow();
        window.LoadURL(new Uri(new Uri(window.Url), path).ToString());
        return Task.CompletedTask;
    }
}
