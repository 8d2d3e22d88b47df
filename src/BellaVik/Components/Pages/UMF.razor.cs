/*
 * Page at /umf that takes its header, description and loading-animation flag from the query string
 * of the current address, read once on initialization.
 */
#pragma warning disable CS1591

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Primitives;
using Microsoft.JSInterop;
using TAIGO.ECore.Services;
using TAIGO.ECore.Utilities;

namespace BellaVik.Components.Pages;

[Route("/umf")]
public partial class UMF : ComponentBase
{
    public string header { get; set; }
    public string description { get; set; }
    public bool loadingAnim { get; set; }
    [Inject]
    NavigationManager NavManager { get; set; }
    [Inject]
    IJSRuntime JSRuntime { get; set; }


    protected override void OnInitialized()
    {
        var uri = NavManager.ToAbsoluteUri(NavManager.Uri);
        var query = QueryHelpers.ParseQuery(uri.Query);
        if (query.TryGetValue("header", out var headerValue))
        {
            // A key given more than once converts to its values joined with commas.
            header = headerValue;
        }
        if (query.TryGetValue("description", out var descriptionValue))
        {
            description = descriptionValue;
        }
        if (query.TryGetValue("loadingAnim", out var loadingAnimValue))
        {
            // Only true or false, in any letter case, parse; any other value, such as yes or 1,
            // sets the flag to false.
            loadingAnim = bool.TryParse(loadingAnimValue, out var parsedLoadingAnim) ? parsedLoadingAnim : false;
        }
    }
}
#pragma warning restore CS1591
