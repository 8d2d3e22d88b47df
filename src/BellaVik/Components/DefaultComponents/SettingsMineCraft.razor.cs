/*
 * Backs the game settings page: it shows the machine's total memory, restores and saves a memory
 * setting in memory.data, and lists the assemblies of the first server returned by api/servers.
 * The memory slider works in steps of one eighteenth of total memory in megabytes, while the file
 * stores megabytes, so loading divides by that step and saving multiplies by it. SetAssemblyAsync
 * fetches the server list again and stores the chosen assembly for the first server. SetDefaultDir
 * lets the user pick a folder through an Electron dialog.
 */
#pragma warning disable CS1591

using ElectronSharp.API;
using ElectronSharp.API.Entities;
using System.Net;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using NLog;
using BellaVik.Entities;
using TAIGO.ECore;
using TAIGO.ECore.Entities;
using TAIGO.ECore.Services;
using TAIGO.ECore.Utilities;
using JsonSerializer = System.Text.Json.JsonSerializer;
using Path = System.IO.Path;
using TAIGO.ECore.Models;
using File = System.IO.File;

namespace BellaVik.Components.DefaultComponents;


public partial class SettingsMineCraftComponent : ComponentBase
{
    [Inject]
    private IJSRuntime JSRuntime { get; set; }
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    
    /// <summary>
    /// Slider position counted in steps of _total / 18 megabytes, not a size in megabytes.
    /// </summary>
    private long _memory = 1;

    private long _total;

    private List<string> Assemblies { set; get; } = new();
    private string SelectedAssembly { get; set; }
    
    protected override async Task OnInitializedAsync()
    {
        var memory = GC.GetGCMemoryInfo();
        // Bytes to megabytes, truncated; for example 17179869184 bytes gives 16384.
        _total = (long)(memory.TotalAvailableMemoryBytes / 1024.0 / 1024.0);

        var fileExist = File.Exists("memory.data");

        if (fileExist && int.TryParse(await File.ReadAllTextAsync("memory.data"), out var number))
        {
            // Converts stored megabytes back to a step count: with _total 16384 the step is 16384
            // / 18 = 910 in integer math, so a stored 3640 gives 4.
            _memory = number / (_total / 18);
        }
        
        StateHasChanged();
        await JSRuntime.InvokeVoidAsync("onLoad");
        
        var response = await ApiClient.GetAsync("api/servers", false);

        if (response.StatusCode != HttpStatusCode.OK)
        {
            Logger.Error("Error connect to server");
            return;
        }

        var servers = response.Content.toObject<List<ClientServer>>();

        if(servers.Count == 0)
        {
            Logger.Error("Servers is null");
            return;
        }
        var server = servers.First();
        Assemblies = await AssembliesService.GetAssemblyListAsync(server.id);
        SelectedAssembly = await AssembliesService.GetAssemblyAsync(server.id);
    }

    //Установить сборку сервера тут.
    private async Task SetAssemblyAsync(string assembly)
    {
        var response = await ApiClient.GetAsync("api/servers", false);

        if (response.StatusCode != HttpStatusCode.OK)
        {
            Logger.Error("Error connect to server");
            return;
        }

        var servers = response.Content.toObject<List<ClientServer>>();

        if(servers.Count == 0)
        {
            Logger.Error("Servers is null");
            return;
        }
        var server = servers.First();
        await AssembliesService.SetAssemblyAsync(server.id,assembly);
    }

    private async Task OnChangeMemory(ChangeEventArgs args)
    {
        if (args.Value == null)
        {
            args.Value = "1";
        }
        
        _memory = int.Parse(args.Value.ToString());
        // Writes megabytes, not the step count: step 4 with _total 16384 writes 910 * 4 = 3640,
        // which the load path turns back into 4.
        await File.WriteAllTextAsync("memory.data",(_total / 18 * _memory).ToString());
    }

    //Установить путь установки сборок.
    private async Task SetDefaultDir()
    {
        var openDialog = new OpenDialogOptions()
        {
            Properties = new [] { OpenDialogProperty.openDirectory }
        };
        var result = await Electron.Dialog.ShowOpenDialogAsync(ElectronHelper.GetWindow(), openDialog);
        // A cancelled dialog yields no paths; only the first selected directory is passed on.
        if (result == null || !result.Any())
        {
            return;
        }
        await DirectoryService.SetDirPath(result.First());
    }
}
#pragma warning restore CS1591
