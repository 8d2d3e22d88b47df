/*
 * Settings page at /settings that swaps which settings panel it renders: game settings by default,
 * or mods when SetModsSettings is called.
 */
#pragma warning disable CS1591
using ElectronSharp.API;
using ElectronSharp.API.Entities;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using TAIGO.ECore;
using TAIGO.ECore.Services;
using TAIGO.ECore.Utilities;
using BellaVik.Components.DefaultComponents;
using BellaVik.Entities;


namespace BellaVik.Components.Pages;

[Route("/settings")]
public partial class Settings : ComponentBase
{
    [Inject]
    private IJSRuntime JSRuntime { get; set; }
    
    /// <summary>
    /// Starts on the game settings panel. Each setter replaces the fragment, so the previous panel
    /// is removed, and the new one initializes and loads its data again.
    /// </summary>
    private RenderFragment renderFragment { get; set; } = builder => { builder.OpenComponent<SettingsMineCraftComponent>(0); builder.CloseComponent(); };

    private void SetMineCraftSettings()
    {
        renderFragment = builder => { builder.OpenComponent<SettingsMineCraftComponent>(0); builder.CloseComponent(); };
    }

    private void SetModsSettings()
    {
        renderFragment = builder => { builder.OpenComponent<SettingsModsComponent>(0); builder.CloseComponent(); };
    }
}
