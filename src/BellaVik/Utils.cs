using System.Text.Json;

namespace BellaVik;

public static class Utils
{
    /// <summary>Reads JSON into <typeparamref name="T"/>; member names are matched exactly as the entities spell them.</summary>
    public static T toObject<T>(this string json) => JsonSerializer.Deserialize<T>(json);
}
