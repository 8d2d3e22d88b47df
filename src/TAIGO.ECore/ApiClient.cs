using System.Net;

namespace TAIGO.ECore;

/// <summary>Status code and body of a launcher API answer.</summary>
public record ApiResponse(HttpStatusCode StatusCode, string Content);

/// <summary>Reads the launcher's web API.</summary>
public static class ApiClient
{
    private static readonly HttpClient Client = new();

    /// <summary>Address that request paths are resolved against; set at start.</summary>
    public static Uri BaseAddress { get; set; }

    /// <summary>GETs <paramref name="path"/> against <see cref="BaseAddress"/>.</summary>
    /// <param name="ensureSuccess">true: a status other than 2xx throws HttpRequestException;
    /// false: every answer is returned with its status code for the caller to check.</param>
    public static async Task<ApiResponse> GetAsync(string path, bool ensureSuccess)
    {
        using var response = await Client.GetAsync(new Uri(BaseAddress, path));
        if (ensureSuccess)
        {
            response.EnsureSuccessStatusCode();
        }
        return new ApiResponse(response.StatusCode, await response.Content.ReadAsStringAsync());
    }
}
