namespace TAIGO.ECore.Utilities;

public static class StringUtils
{
    private const string Letters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

    /// <summary>A random string of letters and digits; <paramref name="lowerCase"/> keeps it to lower case.</summary>
    public static string RandomString(int length, bool lowerCase)
    {
        var text = new string(Random.Shared.GetItems<char>(Letters, length));
        return lowerCase ? text.ToLowerInvariant() : text;
    }
}
