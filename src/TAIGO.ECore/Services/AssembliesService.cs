/*
 * Lists a server's assemblies from the api/servers array and keeps the user's pick per server id
 * in assemblies.json through SettingsFile. The getter returns the saved name, or else the first
 * listed assembly when nothing is saved for that id.
 */
using System.Text.Json.Nodes;
using TAIGO.ECore.Utilities;

namespace TAIGO.ECore.Services;

/// <summary>A server's assemblies as api/servers lists them, and the one chosen for it (assemblies.json).</summary>
public static class AssembliesService
{
    private const string FileName = "assemblies.json";

    public static async Task<List<string>> GetAssemblyListAsync(string serverId)
    {
        var response = await ApiClient.GetAsync("api/servers", true);
        // First throws InvalidOperationException when no entry has this id, for example on an
        // empty array.
        var server = JsonNode.Parse(response.Content).AsArray().First(s => (string)s["id"] == serverId);
        // A server without AssemblyNames gives an empty list, not null.
        return server["AssemblyNames"]?.AsArray().Select(name => (string)name).ToList() ?? new();
    }

    public static async Task<string> GetAssemblyAsync(string serverId) =>
        (await SettingsFile.ReadAsync<string>(FileName)).GetValueOrDefault(serverId)
        ?? (await GetAssemblyListAsync(serverId)).FirstOrDefault();

    public static async Task SetAssemblyAsync(string serverId, string name)
    {
        var saved = await SettingsFile.ReadAsync<string>(FileName);
        saved[serverId] = name;
        await SettingsFile.WriteAsync(FileName, saved);
    }
}
