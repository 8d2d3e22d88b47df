using System.Text.Json;
using TAIGO.ECore.Models;
using TAIGO.ECore.Utilities;

namespace TAIGO.ECore.Services;

/// <summary>A server's optional mods, with the user's choices kept in mods.json.</summary>
public static class OptionModsService
{
    private const string FileName = "mods.json";

    /// <summary>The mods of api/mods/{serverId}, each on or off as the user saved it, else as the server sets.</summary>
    public static async Task<List<OptionMod>> GetModsAsync(string serverId)
    {
        var response = await ApiClient.GetAsync($"api/mods/{Uri.EscapeDataString(serverId)}", true);
        var mods = JsonSerializer.Deserialize<List<OptionMod>>(response.Content);
        var saved = (await SettingsFile.ReadAsync<Dictionary<string, bool>>(FileName)).GetValueOrDefault(serverId);
        foreach (var mod in mods)
        {
            if (saved != null && saved.TryGetValue(mod.Name, out var enabled))
            {
                mod.ActiveInDefault = enabled;
            }
        }
        return mods;
    }

    public static async Task SetModStateAsync(string serverId, string name, bool enabled)
    {
        var saved = await SettingsFile.ReadAsync<Dictionary<string, bool>>(FileName);
        if (!saved.TryGetValue(serverId, out var mods))
        {
            saved[serverId] = mods = new();
        }
        mods[name] = enabled;
        await SettingsFile.WriteAsync(FileName, saved);
    }
}
