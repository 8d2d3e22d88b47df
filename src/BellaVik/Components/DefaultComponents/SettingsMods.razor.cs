/*
 * Lists the option mods of the first server from api/servers and renders each one as a name, a
 * description and a toggle switch. The mod list is fetched once, on initialization. The render
 * fragment closes over that list and over the server, so the toggles stay bound to that server's
 * id. A non-OK response or an empty server list is logged and leaves RenderFragment null.
 */
#pragma warning disable CS1591

using ElectronSharp.API;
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


public partial class SettingsModsComponent : ComponentBase
{
    [Inject]
    private IJSRuntime JSRuntime { get; set; }
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    
    /// <summary>
    /// Built once per initialization; it captures the fetched mods and is run again on every
    /// render.
    /// </summary>
    private RenderFragment RenderFragment { get; set; }
    
    protected override async Task OnInitializedAsync()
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

        var mods = await OptionModsService.GetModsAsync(server.id);

        RenderFragment = builder =>
        {
            foreach (var mod in mods)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "mod");
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "about");
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "mod-name");
                builder.AddContent(6, mod.Name);
                builder.CloseElement();
                builder.AddMarkupContent(7, @"
                        ");
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", "mod-desc");
                builder.AddContent(10, mod.Description);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(11, @"

                    ");
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "toggle");
                // A fresh random id pairs the checkbox with its label through the for attribute.
                // It is regenerated on every render, so within one render each label's for value
                // matches its own checkbox.
                var id = StringUtils.RandomString(8, false);
                // Checked state comes from ActiveInDefault, which each click sets to the saved state.
                if (mod.ActiveInDefault)
                {
                    // The checked and unchecked inputs use different sequence numbers, 14 to 19
                    // and 20 to 24. Because of this, the renderer treats a state change as a
                    // different element rather than patching attributes in place.
                    builder.OpenElement(14, "input");
                    builder.AddAttribute(15, "type", "checkbox");
                    builder.AddAttribute(16, "id", "dark-mode-" + id);
                    builder.AddAttribute(17, "class", "input");
                    // Added without a value, which renders the boolean checked attribute as
                    // present.
                    builder.AddAttribute(18, "checked");
                    builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () =>
                    {
                        // Saves the opposite of the shown state and keeps it for the next render.
                        await OptionModsService.SetModStateAsync(server.id, mod.Name, mod.ActiveInDefault = false);
                    }));
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(20, "input");
                    builder.AddAttribute(21, "type", "checkbox");
                    builder.AddAttribute(22, "id", "dark-mode-" + id);
                    builder.AddAttribute(23, "class", "input");
                    builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () =>
                    {
                        await OptionModsService.SetModStateAsync(server.id, mod.Name, mod.ActiveInDefault = true);
                    }));
                    builder.CloseElement();
                }
                // The label follows the input inside the toggle div and holds the circle markup.
                // The three closes that follow end the label, the toggle div and the outer mod
                // div, in that order.
                builder.OpenElement(25, "label");
                builder.AddAttribute(26, "for", "dark-mode-" + id);
                builder.AddAttribute(27, "class", "label");
                builder.AddMarkupContent(28, "<div class=\"circle\"></div>");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        };
    }
}
#pragma warning restore CS1591
