/*
 * Drives the settings pages against the served API and the working directory. The memory slider is
 * checked against memory.data, the install folder against the open dialog and dir.data, and the
 * assembly choice and mod toggles against their per-server saves. Further tests cover logging when
 * api/servers fails or is empty, tab switching and title-bar redirects, and the UMF page's query
 * parameters.
 */
using System.Net;
using BellaVik.Components.DefaultComponents;
using BellaVik.Components.Pages;
using Bunit;
using ElectronSharp.API;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using TAIGO.ECore.Services;

namespace BellaVik.Tests;

public class SettingsTests : LauncherTest
{
    /// <summary>
    /// Machine memory in whole megabytes; expected slider values are multiples of Total / 18,
    /// divided as integers first, so with Total 16000 one step is 888 and value 3 means 2664.
    /// </summary>
    private static readonly long Total = (long)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / 1024.0 / 1024.0);

    [Fact]
    public async Task MemoryRestoresFromMegabytesAndSavesChange()
    {
        // memory.data holds megabytes; three steps' worth should bring the slider back to 3.
        File.WriteAllText("memory.data", (Total / 18 * 3).ToString());
        var tab = Render<SettingsMineCraftComponent>();

        // The test waits until the component has called onLoad in JS; Loose mode lets that call
        // succeed without setup.
        tab.WaitForAssertion(() => JSInterop.VerifyInvoke("onLoad"));
        Assert.Equal("3", tab.Find("#input").GetAttribute("value"));
        Assert.Equal($"{Total / 18 * 3}MB", tab.Find(".memory-text").TextContent);
        // The last scale label is the total in megabytes.
        Assert.Equal(Total.ToString(), tab.FindAll(".list-inline-item").Last().TextContent);
        await tab.Find("#input").ChangeAsync(new ChangeEventArgs { Value = "5" });
        Assert.Equal((Total / 18 * 5).ToString(), File.ReadAllText("memory.data"));
        // Value 0 is saved as 0 and shown as AUTO instead of a size.
        await tab.Find("#input").ChangeAsync(new ChangeEventArgs { Value = "0" });
        Assert.Equal("0", File.ReadAllText("memory.data"));
        Assert.Equal("AUTO", tab.Find(".memory-text").TextContent);
    }

    [Fact]
    public async Task InstallFolderComesFromDialogAndCancelKeepsIt()
    {
        var tab = Render<SettingsMineCraftComponent>();
        // With no dir.data the folder defaults to BellaVik under ApplicationData, as
        // DirectoryService.GetDirPath gives it.
        Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BellaVik"), tab.Find(".path").TextContent);

        // The open dialog reads one line from Console.In, so this line picks the folder.
        Console.SetIn(new StringReader("/games/launcher\n"));
        await tab.Find(".path").ClickAsync(new());
        tab.WaitForAssertion(() => Assert.Equal("/games/launcher", tab.Find(".path").TextContent));
        // An empty line cancels the dialog, and dir.data keeps the folder picked before.
        Console.SetIn(new StringReader("\n"));
        await tab.Find(".path").ClickAsync(new());
        Assert.Equal("/games/launcher", DirectoryService.GetDirPath());

        await tab.Find(".screen-button").ClickAsync(new());
        // The button is expected to print a path below the chosen folder, with TAIGO.ECore and
        // minecraft appended, which the test finds in Output.
        Assert.Contains(Path.Combine("/games/launcher", "TAIGO.ECore", "minecraft"), Output.ToString());
    }

    [Fact]
    public async Task AssemblyChoiceIsSavedPerServer()
    {
        var tab = Render<SettingsMineCraftComponent>();
        // The default api/servers lists Standard and Light for s1; with nothing saved, Standard is
        // selected because GetAssemblyAsync falls back to the first name.
        tab.WaitForAssertion(() => Assert.Equal(2, tab.FindAll("option").Count));
        Assert.Equal("Standard", tab.Find("option[selected]").GetAttribute("value"));

        await tab.Find("select").ChangeAsync(new ChangeEventArgs { Value = "Light" });
        // A new render reads assemblies.json again, so the choice holds in a fresh component.
        var reopened = Render<SettingsMineCraftComponent>();
        reopened.WaitForAssertion(() => Assert.Equal("Light", reopened.Find("option[selected]").GetAttribute("value")));
    }

    [Fact]
    public async Task MineCraftTabLogsServerErrorAndKeepsWorking()
    {
        // A 500 makes ApiClient throw where success is required; the tab should log it, show no
        // options and keep the memory slider working.
        Serve("api/servers", "", HttpStatusCode.InternalServerError);
        var tab = Render<SettingsMineCraftComponent>();

        tab.WaitForAssertion(() => Assert.Contains("Error connect to server", Output.ToString()));
        Assert.Empty(tab.FindAll("option"));
        await tab.Find("#input").ChangeAsync(new ChangeEventArgs { Value = "0" });
        Assert.Equal("AUTO", tab.Find(".memory-text").TextContent);
    }

    [Fact]
    public async Task ModTogglesSaveEachClickAndReopenWithThem()
    {
        var tab = Render<SettingsModsComponent>();
        tab.WaitForAssertion(() => Assert.Equal(2, tab.FindAll(".mod").Count));
        Assert.Equal("Map", tab.Find(".mod-desc").TextContent);
        // Minimap starts on because the server marks it ActiveInDefault.
        Assert.True(tab.FindAll(".mod input")[0].HasAttribute("checked"));

        // Each click is saved at once; the clicks turn Minimap off and on again and then turn
        // Shaders on, so the reopened tab shows two checked boxes.
        await tab.FindAll(".mod input")[0].ClickAsync(new());
        Assert.False(tab.FindAll(".mod input")[0].HasAttribute("checked"));
        await tab.FindAll(".mod input")[0].ClickAsync(new());
        await tab.FindAll(".mod input")[1].ClickAsync(new());

        var reopened = Render<SettingsModsComponent>();
        reopened.WaitForAssertion(() => Assert.Equal(2, reopened.FindAll(".mod input[checked]").Count));
    }

    [Fact]
    public void ModsTabLogsEmptyServerListAndStaysEmpty()
    {
        // An empty server array leaves no server to load mods for; the tab logs it and renders no
        // mods.
        Serve("api/servers", "[]");
        var tab = Render<SettingsModsComponent>();

        tab.WaitForAssertion(() => Assert.Contains("Servers is null", Output.ToString()));
        Assert.Empty(tab.Find(".mods").Children);
    }

    [Fact]
    public async Task TabsSwitchAndButtonsRedirectTheWindow()
    {
        var settings = Render<Settings>();
        // Kept so the test can show that switching back creates a new tab instance instead of
        // reusing this one.
        var first = settings.FindComponent<SettingsMineCraftComponent>().Instance;

        await settings.FindAll(".tab")[1].ClickAsync(new());
        Assert.NotNull(settings.Find(".mods-tab-header"));
        await settings.FindAll(".tab")[0].ClickAsync(new());
        Assert.NotSame(first, settings.FindComponent<SettingsMineCraftComponent>().Instance);

        // Both asserts read the Url that LoadURL set on the first window: the settings title
        // button leads to the root and Home's button to settings.
        await settings.Find(".title-bar button").ClickAsync(new());
        Assert.Equal("http://localhost:5000/", Electron.WindowManager.BrowserWindows[0].Url);
        await Render<Home>().Find(".title-bar button").ClickAsync(new());
        Assert.Equal("http://localhost:5000/settings", Electron.WindowManager.BrowserWindows[0].Url);
    }

    [Fact]
    public void UmfShowsQueryAndSpinnerOnlyForTrue()
    {
        var navigation = Services.GetRequiredService<NavigationManager>();
        // UMF takes header, description and loadingAnim from the query string.
        navigation.NavigateTo("/umf?header=A&description=B&loadingAnim=true");
        var umf = Render<UMF>();
        Assert.Equal("A", umf.Find(".header").TextContent);
        Assert.Equal("B", umf.Find(".description").TextContent);
        Assert.NotNull(umf.Find(".loading-ring"));

        // Only loadingAnim=true shows the spinner, and a missing header renders as empty text.
        navigation.NavigateTo("/umf?loadingAnim=yes");
        umf = Render<UMF>();
        Assert.Empty(umf.Find(".header").TextContent);
        Assert.Empty(umf.FindAll(".loading-ring"));
    }
}
