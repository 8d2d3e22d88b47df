/*
 * Loads news posts from the api/news endpoint once, when the component initializes, and turns them
 * into a render fragment that the markup can show. Each post with a non-blank description becomes
 * a block with its local publish time, its author and its text. Posts with a blank description are
 * skipped. A non-OK status, or any exception thrown while requesting or parsing, leaves
 * RenderFragment unset, and exceptions are only logged.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Entities_RolePlay.Components.Pages;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using NLog;
using TAIGO.ECore;
using TAIGO.ECore.Utilities;

namespace BellaVik.Components.DefaultComponents;

public partial class NewsComponent : ComponentBase
{
    [Inject]
    private IJSRuntime JSRuntime { get; set; }
    
    /// <summary>
    /// Stays null until a successful response is parsed. The lambda assigned below captures the
    /// parsed list and runs again on each render.
    /// </summary>
    private RenderFragment RenderFragment { get; set; }
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    protected override async Task OnInitializedAsync()
    {
        try
        {
            var response = await ApiClient.GetAsync("api/news", false);
    
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return;
            }

            // Parsed here, inside the try, so a malformed body is logged and the view stays empty.
            var news = response.Content.toObject<List<DiscordNews>>();
            RenderFragment = builder =>
            {
                // Sequence numbers are literal constants reused on every iteration, so the
                // renderer can match the same element positions across posts when diffing.
                foreach (var item in news)
                {
                    if (string.IsNullOrWhiteSpace(item.description))
                    {
                        continue;
                    }
        
                    builder.OpenElement(0, "div");
                    builder.AddAttribute(1, "class", "news-element");
                    builder.OpenElement(2, "div");
                    builder.AddAttribute(3, "class", "date");
                    builder.OpenElement(4, "span");
                    builder.AddAttribute(5, "class", "date-text");
                    // Converted to the machine's local time zone, then formatted as day.month.year
                    // and 24-hour hour:minute.
                    builder.AddContent(6, item.published.ToLocalTime().ToString("dd.MM.yyyy HH:mm"));
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(7, @"
                            ");
                    builder.OpenElement(8, "div");
                    builder.AddAttribute(9, "class", "owner");
                    builder.AddContent(10, item.author);
                    builder.CloseElement();
                    builder.AddMarkupContent(11, @"
                            ");
                    builder.OpenElement(12, "p");
                    builder.AddAttribute(13, "class", "description");
                    builder.AddContent(14, item.description);
                    builder.CloseElement();
                    builder.AddMarkupContent(15, "\n                            <div class=\"line\"></div>");
                    builder.CloseElement();
                }
            };
        }
        catch (Exception error)
        {
            Logger.Error(error);
        }
    }
}
