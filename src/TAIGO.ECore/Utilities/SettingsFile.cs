using System.Text.Json;

namespace TAIGO.ECore.Utilities;

/// <summary>Per-server settings kept as a JSON file in the working directory.</summary>
internal static class SettingsFile
{
    public static async Task<Dictionary<string, T>> ReadAsync<T>(string file) =>
        File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, T>>(await File.ReadAllTextAsync(file)) : new();

    public static Task WriteAsync<T>(string file, Dictionary<string, T> values) =>
        File.WriteAllTextAsync(file, JsonSerializer.Serialize(values));
}
